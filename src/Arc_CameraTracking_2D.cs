/*
 * Each frame, if an object tagged Player exists, moves the MainCamera-tagged object to follow it.
 * cameraType picks between snapping onto the player and easing toward it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Arc_CameraTracking_2D : MonoBehaviour {

    Vector3 cameraTargetPosition;
    public float cameraHeight;
    public CameraType cameraType;

    // Update is called once per frame
    void Update () {

        //Find player
        if (GameObject.FindWithTag("Player") != null) {

            //Do the follow behaviour
            switch(cameraType) {

                case CameraType.RigidFollow:
                    RigidFollowCamera();
                    break;

                case CameraType.LerpFollow:
                    LerpFollowCamera();
                    break;

            }

        }

    }

    void RigidFollowCamera() {

        //Follow main game object
        cameraTargetPosition = GameObject.FindWithTag("Player").transform.position;
        // Keeps the player's x and y, but replaces z with cameraHeight.
        cameraTargetPosition.z = cameraHeight;
        GameObject.FindWithTag("MainCamera").transform.position = cameraTargetPosition;

    }

    void LerpFollowCamera() {

        //Follow main game object
        cameraTargetPosition = GameObject.FindWithTag("Player").transform.position;
        cameraTargetPosition.z = cameraHeight;
        // Vector3.Lerp clamps its factor to 0..1, so each frame covers a deltaTime share of the
        // gap: about 1/60 at 60 fps.
        GameObject.FindWithTag("MainCamera").transform.position = Vector3.Lerp(GameObject.FindWithTag("MainCamera").transform.position, cameraTargetPosition, Time.deltaTime);

    }

    public enum CameraType {
        RigidFollow,
        LerpFollow
    }

}
