/*
 * Reveals five ice objects one after another: the first 1.5 seconds after Start, the next two 0.25
 * seconds apart, and the last two 1 second apart, so the fifth appears 4 seconds in.
 */
using UnityEngine;
using System.Collections;

public class iceGroundOn : MonoBehaviour
{
    public GameObject ice1;
    public GameObject ice2;
    public GameObject ice3;
    public GameObject ice4;
    public GameObject ice5;

    void Start()
    {
        StartCoroutine(StartIce());
    }

    IEnumerator StartIce()
    {
        yield return new WaitForSeconds(1.5f);
        ice1.SetActive(true);
        yield return new WaitForSeconds(.25f);
        ice2.SetActive(true);
        yield return new WaitForSeconds(.25f);
        ice3.SetActive(true);
        yield return new WaitForSeconds(1f);
        ice4.SetActive(true);
        yield return new WaitForSeconds(1f);
        ice5.SetActive(true);
    }
}
