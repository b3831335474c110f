/*
 * A rotating dynamite pickup. When the player touches it, it adds one to a stored dynamite count,
 * records its name with the destroyGoldbars object, shows an info graphic that fades out, and then
 * removes itself.
 */
using UnityEngine;
using System.Collections;

public class dynamiteScript : MonoBehaviour
{
    int dynamiteCount;
    public destroyGoldbars _DestroyDynamite;
    public GameObject dynamiteObj;
    public GameObject particleObj;
    public GameObject infoGraf;
    public musicSwitcher musicSwitcherDyna;
    public CameraRelativeControl _CRCdyna;
    public CanvasGroup canvasDyna;
    public BoxCollider boxColl;

    void Update()
    {
        // Spins at 25 degrees per second around the world up axis, regardless of frame rate.
        dynamiteObj.transform.Rotate(Vector3.up * Time.deltaTime * 25.0f, Space.World);
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.tag == "Player")
        {
            musicSwitcherDyna.SendMessage("DynamiteSound");
            _CRCdyna.MoveStop();
            dynamiteCount = PlayerPrefs.GetInt("Dynamite_Count");
            dynamiteCount = 1 + dynamiteCount;
            PlayerPrefs.SetInt("Dynamite_Count", dynamiteCount);
            // The name is added to the list first, and UpdateArray is called after it.
            _DestroyDynamite.namesOfDestroyedObjects.Add(gameObject.name);
            _DestroyDynamite.UpdateArray();
            dynamiteObj.SetActive(false);
            particleObj.SetActive(false);
            infoGraf.SetActive(true);
            // Disabling the collider keeps the player from collecting it again during the 2.5 s
            // before the object is destroyed.
            boxColl.enabled = false;
            if (gameObject.name != "dinamyte_Level_Tutorial"){
                StartCoroutine(Dyna_AlphaFadeOut(0.9f));
            }
            Destroy(gameObject, 2.5f);
        }
    }

    public IEnumerator Dyna_AlphaFadeOut(float speed)
    {
        // At speed 0.9, an alpha starting at 1 reaches 0 in about 1.1 s. Together with this 0.5 s
        // wait, that comes to about 1.6 s, which ends before the 2.5 s destroy.
        yield return new WaitForSeconds(0.5f);

        while (canvasDyna.alpha > 0)
        {
            canvasDyna.alpha -= speed * Time.deltaTime;
            yield return null;
        }
        infoGraf.SetActive(false);
    }
}
