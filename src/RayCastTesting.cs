/*
 * Tracks a five-leg pick-up and drop-off route by casting a ray straight down from this object
 * every frame and checking which marker collider it hits. Each of the ten zones (five pick-ups,
 * five drop-offs) has four marker objects and four flags, and a zone completes once all four flags
 * are set and, except for the first pick-up, routeStage holds that zone's value. Completing a zone
 * disables its markers' colliders, moves routeStage on, hides one indicator and sets a public
 * static pick-up or drop-off flag. A display block then switches on the indicator that matches the
 * current routeStage. Progress lives in static fields, so every instance shares it.
 */
using UnityEngine;

/// <summary>
/// Start is empty, so all of the work happens in Update, once per frame.
/// </summary>
public class RayCastTesting : MonoBehaviour
{
    /// <summary>
    /// Stage 1 pick-up markers: the ray must hit each of these four objects at least once, in any
    /// order and over any number of frames.
    /// </summary>
    public GameObject pik_track_1;
    public GameObject pik_track_2;
    public GameObject pik_track_3;
    public GameObject pik_track_4;

    /// <summary>
    /// Each flag records that its marker has been hit. Because they are static, these flags and the
    /// other static fields here are shared by all RayCastTesting instances and keep their values
    /// for as long as the program runs, since nothing in this class resets them at startup.
    /// </summary>
    static bool pik_coli_1 = false;
    static bool pik_coli_2 = false;
    static bool pik_coli_3 = false;
    static bool pik_coli_4 = false;

    public GameObject drop_track_1;
    public GameObject drop_track_2;
    public GameObject drop_track_3;
    public GameObject drop_track_4;

    static bool drop_coli_1 = false;
    static bool drop_coli_2 = false;
    static bool drop_coli_3 = false;
    static bool drop_coli_4 = false;

    /// <summary>
    /// Set to true when stage 1's pick-up or drop-off completes, and never set back to false in
    /// this class. pik_up_2_ to pik_up_5_ and drop_2_ to drop_5_ follow the same rule.
    /// </summary>
    public static bool pik_up_1_=false;
    public static bool drop_1_= false;

    /// <summary>
    /// Stage 2 pick-up markers, matched and flagged like pik_track_1 to pik_track_4. The drop-off
    /// markers and the stage 3 to 5 groups below repeat the same layout.
    /// </summary>
    public GameObject pik2_1;
    public GameObject pik2_2;
    public GameObject pik2_3;
    public GameObject pik2_4;

    static bool pik2_coli_1 = false;
    static bool pik2_coli_2 = false;
    static bool pik2_coli_3 = false;
    static bool pik2_coli_4 = false;

    public GameObject drop2_track_1;
    public GameObject drop2_track_2;
    public GameObject drop2_track_3;
    public GameObject drop2_track_4;

    static bool drop2_coli_1 = false;
    static bool drop2_coli_2 = false;
    static bool drop2_coli_3 = false;
    static bool drop2_coli_4 = false;

    public static bool pik_up_2_ = false;
    public static bool drop_2_ = false;

    public GameObject pik3_1;
    public GameObject pik3_2;
    public GameObject pik3_3;
    public GameObject pik3_4;

    static bool pik3_coli_1 = false;
    static bool pik3_coli_2 = false;
    static bool pik3_coli_3 = false;
    static bool pik3_coli_4 = false;

    public GameObject drop3_track_1;
    public GameObject drop3_track_2;
    public GameObject drop3_track_3;
    public GameObject drop3_track_4;

    static bool drop3_coli_1 = false;
    static bool drop3_coli_2 = false;
    static bool drop3_coli_3 = false;
    static bool drop3_coli_4 = false;

    public static bool pik_up_3_ = false;
    public static bool drop_3_ = false;

    /// <summary>
    /// Route progress from 0 to 10. Stage N's pick-up moves it from 2N-2 to 2N-1 and its drop-off
    /// from 2N-1 to 2N, so stage 3 runs from 4 to 5 to 6. It starts at the static default 0 and is
    /// not reset here.
    /// </summary>
    public static int routeStage;


    public GameObject pik4_1;
    public GameObject pik4_2;
    public GameObject pik4_3;
    public GameObject pik4_4;

    static bool pik4_coli_1 = false;
    static bool pik4_coli_2 = false;
    static bool pik4_coli_3 = false;
    static bool pik4_coli_4 = false;

    public GameObject drop4_track_1;
    public GameObject drop4_track_2;
    public GameObject drop4_track_3;
    public GameObject drop4_track_4;

    static bool drop4_coli_1 = false;
    static bool drop4_coli_2 = false;
    static bool drop4_coli_3 = false;
    static bool drop4_coli_4 = false;

    public static bool pik_up_4_ = false;
    public static bool drop_4_ = false;

    public GameObject pik5_1;
    public GameObject pik5_2;
    public GameObject pik5_3;
    public GameObject pik5_4;

    static bool pik5_coli_1 = false;
    static bool pik5_coli_2 = false;
    static bool pik5_coli_3 = false;
    static bool pik5_coli_4 = false;

    public GameObject drop5_track_1;
    public GameObject drop5_track_2;
    public GameObject drop5_track_3;
    public GameObject drop5_track_4;

    static bool drop5_coli_1 = false;
    static bool drop5_coli_2 = false;
    static bool drop5_coli_3 = false;
    static bool drop5_coli_4 = false;

    public static bool pik_up_5_ = false;
    public static bool drop_5_ = false;

    float temp;
    float temp1;
    float temp2;

    /// <summary>
    /// pik_N_true is set when stage N's pick-up completes and cleared when its drop-off completes.
    /// The drop-off check requires it as well as the routeStage value.
    /// </summary>
    bool pik_1_true;
    bool pik_2_true;
    bool pik_3_true;
    bool pik_4_true;
    bool pik_5_true;
    /// <summary>
    /// Filled by Physics.Raycast each frame and read only when that call reports a hit.
    /// </summary>
    RaycastHit hit;
    private float theDistance;

    [SerializeField]
    private float time;

    /// <summary>
    /// For stage routeStage the indicator numbered routeStage+1 is shown, and it is hidden again
    /// when that stage completes.
    /// </summary>
    public GameObject indicator_1;
    public GameObject indicator_2;
    public GameObject indicator_3;
    public GameObject indicator_4;
    public GameObject indicator_5;
    public GameObject indicator_6;
    public GameObject indicator_7;
    public GameObject indicator_8;
    public GameObject indicator_9;
    public GameObject indicator_10;

    // Use this for initialization
    void Start()
    {
       
        

    }

    // Update is called once per frame
    void Update()
    {
        // Local down is turned into world space, so the ray tilts with the object. Physics.Raycast
        // below gets no maximum distance and so reaches any range; the factor of 5 only sets the
        // length of the green debug line.
        Vector3 down = transform.TransformDirection(Vector3.down) * 5;
        Debug.DrawRay(transform.position, down, Color.green);

        // Only the nearest collider is reported, so at most one marker is flagged per frame and a
        // zone fills over several frames. On a frame with no hit, no flag, stage or indicator
        // changes.
        if (Physics.Raycast(transform.position, down, out hit))
        {
            // Matching is by object reference. A marker field left unassigned is null and never
            // equals a hit object.
            if (hit.collider.gameObject == pik5_1)
            {
                print("a");
                pik5_coli_1 = true;
            }
            if (hit.collider.gameObject == pik5_2)
            {
                print("b");
                pik5_coli_2 = true;
            }
            if (hit.collider.gameObject == pik5_3)
            {
                print("c");
                pik5_coli_3 = true;
            }
            if (hit.collider.gameObject == pik5_4)
            {
                print("d");
                pik5_coli_4 = true;
            }
            // The routeStage check keeps a fully touched zone from completing before its turn. Its
            // flags stay set, so it completes as soon as routeStage reaches this stage.
            if (routeStage == 8)
            {
                if (pik5_coli_1 && pik5_coli_2 && pik5_coli_3 && pik5_coli_4)
                {
                    // All four markers were hit by the ray, so each one carries a Collider.
                    // Disabling them lets later rays pass through to whatever lies below, and
                    // keeps this zone's markers from being flagged again.
                    pik5_1.GetComponent<Collider>().enabled = false;
                    pik5_2.GetComponent<Collider>().enabled = false;
                    pik5_3.GetComponent<Collider>().enabled = false;
                    pik5_4.GetComponent<Collider>().enabled = false;
                    routeStage = 9;
                    indicator_9.SetActive(false);
                    pik_5_true = true;
                    // Clearing one flag is enough to stop this block from running again. pik5_1's
                    // collider is now off, so the ray cannot set the flag back, and nothing in
                    // this class turns that collider on again.
                    pik5_coli_1 = false;
                    pik_up_5_ = true;
                    print("OK: " + pik_up_1_);
                    temp = 0;
                    print("pik true value :" + pik_5_true);
                }
            }
            if (hit.collider.gameObject == drop5_track_1)
            {
                print("d_a");
                drop5_coli_1 = true;
            }
            if (hit.collider.gameObject == drop5_track_2)
            {
                print("db");
                drop5_coli_2 = true;
            }
            if (hit.collider.gameObject == drop5_track_3)
            {
                print("dc");
                drop5_coli_3 = true;
            }
            if (hit.collider.gameObject == drop5_track_4)
            {
                print("dd");
                drop5_coli_4 = true;
            }
            // Drop markers hit early stay flagged. If all four were already set, this drop-off
            // completes in the same frame as the pick-up above that moved routeStage to 9.
            if (routeStage == 9 && pik_5_true)
            {
                if (drop5_coli_1 && drop5_coli_2 & drop5_coli_3 && drop5_coli_4)
                {
                    drop5_track_1.GetComponent<Collider>().enabled = false;
                    drop5_track_2.GetComponent<Collider>().enabled = false;
                    drop5_track_3.GetComponent<Collider>().enabled = false;
                    drop5_track_4.GetComponent<Collider>().enabled = false;
                    // 10 is the final value. No block tests it, so nothing advances further and no
                    // new indicator is shown.
                    routeStage = 10;
                    indicator_10.SetActive(false);
                    drop_5_ = true;
                    temp1 = 0;
                    print("drop 3 is on: " + drop_4_);
                    drop5_coli_1 = false;
                    pik_5_true = false;
                }
            }


            // Stages are checked from 5 down to 1. A stage that completes raises routeStage only to
            // a value that no block checked later in the same frame tests, so only one stage can
            // advance per frame.
            if (hit.collider.gameObject == pik4_1)
            {
                print("a");
                pik4_coli_1 = true;
            }
            if (hit.collider.gameObject == pik4_2)
            {
                print("b");
                pik4_coli_2 = true;
            }
            if (hit.collider.gameObject == pik4_3)
            {
                print("c");
                pik4_coli_3 = true;
            }
            if (hit.collider.gameObject == pik4_4)
            {
                print("d");
                pik4_coli_4 = true;
            }
            // Worked case: routeStage is 6 and pik4_1 to pik4_4 were hit on earlier frames. This
            // frame the check passes, routeStage becomes 7 and indicator_7 is hidden, and the
            // display block further down shows indicator_8 before the frame ends.
            if (routeStage == 6)
            {
                if (pik4_coli_1 && pik4_coli_2 && pik4_coli_3 && pik4_coli_4)
                {
                    pik4_1.GetComponent<Collider>().enabled = false;
                    pik4_2.GetComponent<Collider>().enabled = false;
                    pik4_3.GetComponent<Collider>().enabled = false;
                    pik4_4.GetComponent<Collider>().enabled = false;
                    routeStage = 7;
                    indicator_7.SetActive(false);
                    pik_4_true = true;
                    pik4_coli_1 = false;
                    pik_up_4_ = true;
                    print("OK: " + pik_up_1_);
                    temp = 0;
                    print("pik true value :" + pik_4_true);
                }
            }
            if (hit.collider.gameObject == drop4_track_1)
            {
                print("d_a");
                drop4_coli_1 = true;
            }
            if (hit.collider.gameObject == drop4_track_2)
            {
                print("db");
                drop4_coli_2 = true;
            }
            if (hit.collider.gameObject == drop4_track_3)
            {
                print("dc");
                drop4_coli_3 = true;
            }
            if (hit.collider.gameObject == drop4_track_4)
            {
                print("dd");
                drop4_coli_4 = true;
            }
            // Stage 4's drop-off opens only after its pick-up, through both the routeStage value
            // of 7 and pik_4_true.
            if (routeStage == 7 && pik_4_true)
            {
                if (drop4_coli_1 && drop4_coli_2 & drop4_coli_3 && drop4_coli_4)
                {
                    drop4_track_1.GetComponent<Collider>().enabled = false;
                    drop4_track_2.GetComponent<Collider>().enabled = false;
                    drop4_track_3.GetComponent<Collider>().enabled = false;
                    drop4_track_4.GetComponent<Collider>().enabled = false;
                    routeStage = 8;
                    indicator_8.SetActive(false);
                    drop_4_ = true;
                    temp1 = 0;
                    print("drop 3 is on: " + drop_4_);
                    drop4_coli_1 = false;
                    pik_4_true = false;
                }
            }


            if (hit.collider.gameObject == pik3_1)
            {
                print("a");
                pik3_coli_1 = true;
            }
            if (hit.collider.gameObject == pik3_2)
            {
                print("b");
                pik3_coli_2 = true;
            }
            if (hit.collider.gameObject == pik3_3)
            {
                print("c");
                pik3_coli_3 = true;
            }
            if (hit.collider.gameObject == pik3_4)
            {
                print("d");
                pik3_coli_4 = true;
            }
            // Stage 3 pick-up, which can complete only while routeStage is 4; it moves the route
            // to 5.
            if (routeStage == 4)
            {
                if (pik3_coli_1 && pik3_coli_2 && pik3_coli_3 && pik3_coli_4)
                {
                    pik3_1.GetComponent<Collider>().enabled = false;
                    pik3_2.GetComponent<Collider>().enabled = false;
                    pik3_3.GetComponent<Collider>().enabled = false;
                    pik3_4.GetComponent<Collider>().enabled = false;
                    routeStage = 5;
                    indicator_5.SetActive(false);
                    pik_3_true = true;
                    pik3_coli_1 = false;
                    pik_up_3_ = true;
                    print("OK: " + pik_up_1_);
                    temp = 0;
                    print("pik true value :" + pik_1_true);
                }
            }
            if (hit.collider.gameObject == drop3_track_1)
            {
                print("d_a");
                drop3_coli_1 = true;
            }
            if (hit.collider.gameObject == drop3_track_2)
            {
                print("db");
                drop3_coli_2 = true;
            }
            if (hit.collider.gameObject == drop3_track_3)
            {
                print("dc");
                drop3_coli_3 = true;
            }
            if (hit.collider.gameObject == drop3_track_4)
            {
                print("dd");
                drop3_coli_4 = true;
            }
            // Passing this check moves routeStage to 6. The stage 4 pick-up block above already
            // tested that value earlier in this frame, so that pick-up can finish on the next
            // frame at the earliest.
            if (routeStage == 5 && pik_3_true)
            {
                if (drop3_coli_1 && drop3_coli_2 & drop3_coli_3 && drop3_coli_4)
                {
                    print("haaaaaaaaaawwwwwwwww");
                    drop3_track_1.GetComponent<Collider>().enabled = false;
                    drop3_track_2.GetComponent<Collider>().enabled = false;
                    drop3_track_3.GetComponent<Collider>().enabled = false;
                    drop3_track_4.GetComponent<Collider>().enabled = false;
                    routeStage = 6;
                    indicator_6.SetActive(false);
                    drop_3_ = true;
                    temp1 = 0;
                    print("drop 3 is on: " + drop_3_);
                    drop3_coli_1 = false;
                    pik_3_true = false;
                }
            }


            // Stage 2 pick-up markers. Unlike the later stages, these hits print nothing.
            if (hit.collider.gameObject == pik2_1)
            {
                pik2_coli_1 = true;
            }
            if (hit.collider.gameObject == pik2_2)
            {
                pik2_coli_2 = true;
            }
            if (hit.collider.gameObject == pik2_3)
            {
                pik2_coli_3 = true;
            }
            if (hit.collider.gameObject == pik2_4)
            {
                pik2_coli_4 = true;
            }
            // Passes only while routeStage is 2, the value that the stage 1 drop-off sets near the
            // end of Update.
            if (routeStage == 2)
            {
                if (pik2_coli_1 && pik2_coli_2 && pik2_coli_3 && pik2_coli_4)
                {
                    pik2_1.GetComponent<Collider>().enabled = false;
                    pik2_2.GetComponent<Collider>().enabled = false;
                    pik2_3.GetComponent<Collider>().enabled = false;
                    pik2_4.GetComponent<Collider>().enabled = false;
                    indicator_3.SetActive(false);
                    routeStage = 3;
                    pik2_coli_1 = false;
                    pik_2_true = true;
                    pik_up_2_ = true;
                }
            }


            if (hit.collider.gameObject == drop2_track_1)
            {
                print("d_a");
                drop2_coli_1 = true;
            }
            if (hit.collider.gameObject == drop2_track_2)
            {
                print("db");
                drop2_coli_2 = true;
            }
            if (hit.collider.gameObject == drop2_track_3)
            {
                print("dc");
                drop2_coli_3 = true;
            }
            if (hit.collider.gameObject == drop2_track_4)
            {
                print("dd");
                drop2_coli_4 = true;
            }
            if (routeStage == 3 && pik_2_true)
            {
                if (drop2_coli_1 && drop2_coli_2 & drop2_coli_3 && drop2_coli_4)
                {
                    print("haaaaaaaaaawwwwwwwww");
                    drop2_track_1.GetComponent<Collider>().enabled = false;
                    drop2_track_2.GetComponent<Collider>().enabled = false;
                    drop2_track_3.GetComponent<Collider>().enabled = false;
                    drop2_track_4.GetComponent<Collider>().enabled = false;
                    routeStage = 4;
                    indicator_4.SetActive(false);
                    drop_2_ = true;
                    temp2 = 0;
                    // Here the fourth flag is the one cleared. Its marker's collider was just
                    // disabled, so, as with the other zones, the check cannot pass a second time.
                    drop2_coli_4 = false;
                    pik_2_true = false;
                }
            }

            // Runs after stages 5 to 2 and before stage 1, so a change made by stage 1 shows only
            // on the next frame with a hit. Each branch only switches an indicator on; switching
            // one off is left to the completion blocks, which hide the indicator shown for their
            // stage.
            if (routeStage == 0)
            {
                // Every indicator used here must be assigned in the Inspector. Calling SetActive
                // on an unassigned field throws, and the rest of this Update is then skipped.
                indicator_1.SetActive(true);
            }
            else if (routeStage == 1)
            {
                indicator_2.SetActive(true);
              
            }
            else if (routeStage == 2)
            {
                indicator_3.SetActive(true);
            }
            else if (routeStage == 3)
            {
                indicator_4.SetActive(true);
            }
            else if (routeStage == 4)
            {
                indicator_5.SetActive(true);
            }
            else if (routeStage == 5)
            {
                indicator_6.SetActive(true);
            }
            else if (routeStage == 6)
            {
                indicator_7.SetActive(true);
            }
            else if (routeStage == 7)
            {
                indicator_8.SetActive(true);
            }
            else if (routeStage == 8)
            {
                indicator_9.SetActive(true);
            }
            else if (routeStage == 9)
            {
                // When routeStage is 10 every indicator stays as it was, and no new one is shown.
                indicator_10.SetActive(true);
            }
            




            // Stage 1 pick-up markers, checked last in the frame.
            if (hit.collider.gameObject == pik_track_1)
            {
                pik_coli_1 = true;
            }
            if (hit.collider.gameObject == pik_track_2)
            {
                pik_coli_2 = true;
            }
            if (hit.collider.gameObject == pik_track_3)
            {
                pik_coli_3 = true;
            }
            if (hit.collider.gameObject == pik_track_4)
            {
                pik_coli_4 = true;
            }
            // This check has no routeStage guard. Touching all four first markers finishes pick-up
            // 1 and sets routeStage to 1 whatever the current stage is.
            if (pik_coli_1 && pik_coli_2 && pik_coli_3 && pik_coli_4)
            {
                pik_track_1.GetComponent<Collider>().enabled = false;
                pik_track_2.GetComponent<Collider>().enabled = false;
                pik_track_3.GetComponent<Collider>().enabled = false;
                pik_track_4.GetComponent<Collider>().enabled = false;
                // pik_coli_1 is cleared below while pik_track_1's collider is switched off here,
                // so that flag can never be set again and this block runs only once.
                routeStage = 1;
                indicator_1.SetActive(false);
                pik_1_true = true;
                pik_coli_1 = false;
                pik_up_1_ = true;
            }


            if (hit.collider.gameObject == drop_track_1)
            {
                drop_coli_1 = true;
            }
            if (hit.collider.gameObject == drop_track_2)
            {
                drop_coli_2 = true;
            }
            if (hit.collider.gameObject == drop_track_3)
            {
                drop_coli_3 = true;
            }
            if (hit.collider.gameObject == drop_track_4)
            {
                drop_coli_4 = true;
            }
            // Stage 1 drop-off, which opens once the pick-up above has moved routeStage to 1. If
            // the drop markers are already flagged, it finishes in that same frame.
            if (routeStage == 1 && pik_1_true)
            {
                if (drop_coli_1 && drop_coli_2 & drop_coli_3 && drop_coli_4)
                {
                    drop_track_1.GetComponent<Collider>().enabled = false;
                    drop_track_2.GetComponent<Collider>().enabled = false;
                    drop_track_3.GetComponent<Collider>().enabled = false;
                    drop_track_4.GetComponent<Collider>().enabled = false;
                    // The stage 2 pick-up block tests for 2 but ran earlier in this frame, so that
                    // pick-up completes on a later frame at the earliest.
                    routeStage = 2;
                    drop_1_ = true;
                    drop_coli_1 = false;
                    pik_1_true = false;
                    // Hides indicator_2, which the display block shows while routeStage is 1.
                    indicator_2.SetActive(false);
                }

            }
        }
    }
}
