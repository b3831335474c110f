/*
 * Sends a submit event to the assigned button through the event system, which a Unity UI Button
 * handles like a click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class colorChangeUItext : MonoBehaviour{

    public Button currentButton;

    public void ClickButton_ColorPressed() //our click
    {
        PointerEventData event1 = new PointerEventData(EventSystem.current); //instance for pointer event data

        ExecuteEvents.Execute(currentButton.gameObject, event1, ExecuteEvents.submitHandler);
    }
    
}
