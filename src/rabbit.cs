/*
 * Gives an animal idle and slow-walk behavior that stops once the player's car comes near. Until
 * alerted, every 2 seconds it randomly picks either a slow-move animation with a random turn or an
 * idle animation. After its first 2 seconds it checks its distance to the car every frame. Within
 * 15 units it becomes alerted, and Update then does nothing more.
 */
using UnityEngine;

public class rabbit : MonoBehaviour
{
    bool alerted = false;
    float actionTimer = 0;
    float alertCheck = 2;
    bool isMove;

    public AnimationClip dead;
    public AnimationClip[] idle;
    public AnimationClip[] moveSlow;
    public AnimationClip moveFast;

    Vector3 moveSpeed = Vector3.zero;
    GameObject myVehicle;
	// Use this for initialization
	void Start ()
    {
        // customControl sets instance in Awake, so it is ready here.
        myVehicle =  customControl.instance.myCar.gameObject;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (alerted == false)
        {
            actionTimer -= Time.deltaTime;
            alertCheck -= Time.deltaTime;

            //Some logic timer elements
            if (actionTimer <= 0)
            {
                // The integer Range excludes its upper bound, giving 0 or 1 with equal odds.
                int select = Random.Range(0, 2);
                if (select == 0)
                {
                    animation.clip = moveSlow[Random.Range(0, moveSlow.Length)];
                    animation.Play();
                    // Turns between 0 and 90 degrees about the vertical axis.
                    transform.Rotate(new Vector3(0, Random.value * 90, 0));
                    isMove = true;
                }
                else 
                {
                    animation.clip = idle[Random.Range(0, idle.Length)];
                    animation.Play();
                    isMove = false;
                    animation.clip = idle[Random.Range(0, idle.Length)];
                }
                actionTimer = 2;
            }

            // alertCheck is never reset, so once it expires the distance check runs every frame.
            if (alertCheck <= 0)
            {
                //Check your distance from the car
                if ((transform.position - myVehicle.transform.position).magnitude < 15)
                {
                    alerted = true;
                    actionTimer = 12;
                }
            }
        }
	}
}
