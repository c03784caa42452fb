/*
 * Each physics step, this reads stick, throttle and brake values from a PlaneInputManager found on
 * the object tagged MainCamera and passes them to the AeroplaneController on the same object.
 * Throttle also sets a stepped engine power cap, and low throttle forces braking while that cap
 * decays.
 */
using UnityEngine;

[RequireComponent(typeof(AeroplaneController))]
public class AeroplaneUserControl2Axis : MonoBehaviour
{
    public float maxRollAngle = 80;
    public float maxPitchAngle = 80;

    public PlaneInputManager planeInput;
    AeroplaneController aeroplane;
    private void Awake()
    {
        aeroplane = GetComponent<AeroplaneController>();
        // Awake needs an object tagged MainCamera that carries a PlaneInputManager, and it
        // replaces any value set in the Inspector.
        planeInput = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<PlaneInputManager>();
    }
    private void FixedUpdate()
    {
       
        // Calculate the roll, pitch, and yaw based on the input values of the plane input manager
        float yaw = planeInput.horValue;
        // One horizontal input drives both roll and yaw: roll is the input divided by 3.5 and yaw
        // is the input times 4, so a full input of 1 gives roll about 0.29 and yaw 4.
        float roll = planeInput.horValue/3.5f;
        float pitch =  - planeInput.verValue;
        float throttle = planeInput.accelValue;
        bool braking = planeInput.brakeValue;
        // At a throttle of 0.2 or below, braking is forced on and the power cap drops by 1.5 per
        // second while it is positive.
        if(throttle <= 0.2f)
        {
            braking = true;
            if (gameObject.GetComponent<AeroplaneController>().maxEnginePower > 0)
            {
                gameObject.GetComponent<AeroplaneController>().maxEnginePower = gameObject.GetComponent<AeroplaneController>().maxEnginePower - 1.5f * Time.deltaTime; 
            }
        }
        Debug.Log( throttle + "throttle");
        
        // Each 0.1 band of throttle sets a fixed cap, so 0.55 gives 30. Values exactly on a band
        // edge, such as 0.3, and values of 0.9 or more match no branch and leave the previous cap
        // as it was.
        if (throttle >0.2f && throttle < 0.3f) 
        {         
            gameObject.GetComponent<AeroplaneController>().maxEnginePower = 15;
        }
        else if(throttle > 0.3f && throttle < 0.4f)
        {         
            gameObject.GetComponent<AeroplaneController>().maxEnginePower = 20;
        }
        else if(throttle >0.4f && throttle < 0.5f)
        {         
            gameObject.GetComponent<AeroplaneController>().maxEnginePower = 25;
        }
        else if(throttle >0.5f && throttle < 0.6f)
        {         
            gameObject.GetComponent<AeroplaneController>().maxEnginePower = 30;
        }
        else if(throttle >0.6f && throttle < 0.7f)
        {         
            gameObject.GetComponent<AeroplaneController>().maxEnginePower = 35;
        }
        else if(throttle >0.7f && throttle < 0.8f)
        {         
            gameObject.GetComponent<AeroplaneController>().maxEnginePower = 40;
        }
        else if(throttle >0.8f && throttle < 0.9f)
        {         
            gameObject.GetComponent<AeroplaneController>().maxEnginePower = 45;
        }
        aeroplane.Move(roll, pitch,yaw*4, throttle, braking);
    }


    private void AdjustInputForMobileControls(ref float roll, ref float pitch, ref float throttle)
    {
       
    }
}
