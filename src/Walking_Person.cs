/*
 * Walks a pedestrian with a NavMeshAgent back and forth between destinations[0] and
 * destinations[1], setting the next target whenever the agent gets within 2 units of its current
 * one.
 */
using UnityEngine;

public class Walking_Person : MonoBehaviour {
    Animator anim;
    public UnityEngine.AI.NavMeshAgent agent;
    public bool isPoint_A;
    public Transform[] destinations;
    public int currentTarget;
    public GameObject player;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
        agent.SetDestination(destinations[currentTarget].position); anim.SetBool("canWalk", true);
       
	
	}
	
	// Update is called once per frame
	void Update () {
        
        // At [0] with isPoint_A false, currentTarget becomes 1 and [1] is set; this reset then
        // makes the next arrival head back to [0].
        if (currentTarget >= 1)
        {
            currentTarget = 0;
            isPoint_A = true;
        }
        // While checkPoint.pedestrianHit is 1 the walker gets no new destination.
        if (checkPoint.pedestrianHit != 1)
        {
            if (isPoint_A == false)
            {
                if (agent.remainingDistance <= 2f)
                {

                    currentTarget += 1;
                    agent.SetDestination(destinations[currentTarget].position);
                    isPoint_A = true;
                }


            }
            else if (agent.remainingDistance <= 2f)
            {
                agent.SetDestination(destinations[currentTarget].position);
                isPoint_A = false;
            }
        }
    }
  

}
