/*
 * Drives a car along the z axis in two timed phases and then stops. The first phase eases it
 * toward z = 300 until a key is pressed or the frame count reaches 300. The second phase eases it
 * back toward z = -200 for 60 frame units and then sets the end flag. Each active frame also runs
 * the wheel animation, AxelTouch and the car update, then passes the new position to the Player_BG
 * found under the parent.
 */
using UnityEngine;

public class PlayerScEd : CarBehaviour {
    const float fTgtPosZ = 300f;
    const float fTgtEndPosZ = -200f;

    Player_BG csBg;

    float fCount;
    bool bNext;
    bool bEnd;
    public bool IsEnd() {
        return bEnd;
    }
    // Use this for initialization
    void Start () {
        Car_Behav_Initalize( "BG_Player" );
        Model_Set_Initialize();
        SetPlayerCarParamData( true );
        csBg = (Player_BG)transform.parent.FindChild("Stage_list/BG_Player").GetComponent("Player_BG");
        fCount = 0f;
        bNext = false;
        bEnd = false;
        
        AnimationPlay( CAR_ANIM_TYPE.NORMAL , false );
    }
	
    // Update is called once per frame
    void Update () {
        // Once the end flag is set, all movement and background updates stop for good, and IsEnd
        // keeps returning true.
        if( bEnd == true ) {
            return;
        }

        float fRate = GetFrameRate();
        WheelHightSpeedAnimation();

        if( bNext == false ) {
            Vector3 pos = gameObject.transform.position;
            // Each frame moves 5% of the remaining gap, scaled by the frame rate. For example,
            // from z = 0 at rate 1 the first step is 15.
            pos.z += (fTgtPosZ - pos.z) * 0.05f * GetFrameRate();
            gameObject.transform.position = pos;
            fCount += fRate;
            // The 300 limit reuses the target z as a frame-count timeout.
            if( Input.anyKeyDown || fCount >= fTgtPosZ ) {
                bNext = true;
                fCount = 0f;
            }
        } else {
            Vector3 pos = gameObject.transform.position;
            pos.z += (fTgtEndPosZ - pos.z) * 0.05f * GetFrameRate();
            gameObject.transform.position = pos;
            fCount += fRate;
            if( fCount >= 60f ) {
                bEnd = true;
            }
        }

        AxelTouch();

        Car_Behav_Update( 1f );

        csBg.BgUpdate( transform.position );
    }
}
