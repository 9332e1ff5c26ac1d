/*
 * Orbits this object around Target in response to touch swipes. Until the first touch it spins
 * slowly. Each horizontal move event turns it two degrees and adds coasting steps and speed, which
 * FixedUpdate spends by turning a little further each step while the speed decays. Touches are
 * polled from FixedUpdate, and the object is turned to face Target on every step.
 */
using UnityEngine;

public class swiper: MonoBehaviour
{

    private Touch initialTouch = new Touch();
    public float dir = -1;
    public GameObject Target;
    public float rotX;
    public float rotY;
    private Vector3 orgRot;
    public float speed;
    private int RCount;
    private int LCount;

    private bool initilRot = true;

    void Start()
    {
        
    }
    void initialRotation()
    {
        transform.RotateAround(Target.transform.position, Vector3.down, 0.05f);
    }

    void leftRotation()
    {
        if (speed >= 0.002f)
        {
            // Speed drops by 0.0002 per coasting step and stops falling once it is under 0.002, so
            // a long coast keeps a small turn.
            speed -= 0.0002f; // set to lower
        }
        transform.RotateAround(Target.transform.position, Vector3.down, speed);
        LCount--;

    }

    void RightRotation()
    {
        if (speed >= 0.002f)
        {
            speed -= 0.0002f; // set to lower
        }
        transform.RotateAround(Target.transform.position, Vector3.up, speed);
        RCount--;
    }

    void StartSwiping()
    {
        
        transform.LookAt(Target.transform);
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                initilRot = false;
                //save began touch 2d point
                initialTouch = touch;
                speed = 0;
                RCount = 0;
                LCount = 0;
            }
            if (touch.phase == TouchPhase.Moved)
            {
                //calculate the swipe direction in 2d space
                var dirx = initialTouch.position.x - touch.position.x;
                var diry = initialTouch.position.y - touch.position.y;

                // A left swipe needs a larger x change than y change and must end left of its
                // start; a right swipe needs the opposite comparison and must end right of its
                // start.
                if (dirx > diry)
                {
                    if (initialTouch.position.x > touch.position.x)
                    {
                        if (speed <= 1)
                        {
                            speed += 0.05f; // set to lower
                        }

                        // Each left move event adds ten coasting steps and cancels any right
                        // coast.
                        LCount += 10;
                        RCount = 0;
                        
                        transform.RotateAround(Target.transform.position, Vector3.down, 2f);
                        // Resetting the start point makes the next delta measure from this event
                        // rather than from where the finger first landed.
                        initialTouch = touch;
                    }
                }
                else if (dirx < diry)
                {
                    if (initialTouch.position.x < touch.position.x)
                    {
                        if (speed <= 1)
                        {
                            // Right moves add 0.5 to speed and left moves add 0.05, each only
                            // while speed is at most 1.
                            speed += 0.5f; // set to lower
                        }
                        RCount += 10;
                        LCount = 0;
                        
                        transform.RotateAround(Target.transform.position, Vector3.up, 2f);
                        initialTouch = touch;
                    }
                }
            }
            if (touch.phase == TouchPhase.Ended)
            {
               
                //save touch 2d point
                initialTouch = new Touch();
            }
        }
    }

    void FixedUpdate()
    {
        if (initilRot)
        {
            initialRotation();
        }
        StartSwiping();
        if (LCount > 0)
        {
            leftRotation();
        }
        if (RCount > 0)
        {
            RightRotation();
        }
    }

    
}
