/*
 * When the grounded player enters, it plays a camera path and a TV filter for 4.5 seconds while
 * the on-screen GUI is hidden, and then destroys this trigger.
 */
using UnityEngine;
using System.Collections;

public class enemyCameraZoom : MonoBehaviour
{
    public GameObject CameraPath_enemy;
    public GameObject OnScreenGUI2;
    public CameraRelativeControl _CRC4;
    public PointerListener PointerL1, PointerL2;
    public CameraFilterPack_TV_80 CamF_zoom_enemy;

    void OnTriggerEnter(Collider collision)
    {
        // This branch also takes any collider without the Player tag, so such a collider destroys
        // the trigger as well.
        if (collision.gameObject.tag == "Player" && _CRC4.character.isGrounded == true)
        {
			CameraPath_enemy.SetActive(true);
            _CRC4.MoveStop();
            PointerL1.StopUnexpectedPressed();
            PointerL2.StopUnexpectedPressed();
            StartCoroutine(Camera_Filter_Zoom());
			PlayerPrefs.SetString("Enemy_Zoom", "GM");
		} else{
            Destroy(gameObject); //Destroy the GO if is not in GroundMode - a precaution
        }
    }

    IEnumerator Camera_Filter_Zoom()
    {
        CamF_zoom_enemy.enabled = true;
        OnScreenGUI2.SetActive(false);
        yield return new WaitForSeconds(4.5f);
        OnScreenGUI2.SetActive(true);
        CamF_zoom_enemy.enabled = false;
        Destroy(this.gameObject);
    }
}
