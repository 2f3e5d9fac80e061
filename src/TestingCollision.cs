using UnityEngine;

/// <summary>
/// Logs the name of whatever enters this trigger.
/// </summary>
public class TestingCollision : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        print(other.gameObject.name);
        if (other.tag == "t1" || other.tag == "t2" || other.tag == "t3" || other.tag == "t4")
        {
            print("T1");
        }
    }

}
