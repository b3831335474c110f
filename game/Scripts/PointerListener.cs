/*
 * Tracks a pressed flag and uses pointer-down to save one-time helper and tutorial dismissals in
 * PlayerPrefs. On start, in scenes 1, 9, 17 and 25, it shows the move tutorial until the
 * Tutorial_Move key exists, and disables itself once it does.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

[Serializable]
public class PointerListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        private bool _pressed;
        public GameObject helperToDestroy;
        public GameObject tutorialMove;
        int levelId;

        void Start(){
			levelId = Application.loadedLevel;
			if (levelId == 1 || levelId == 9 || levelId == 17 || levelId ==25) {
				// Only the key's presence is checked; its stored value is never read.
				if (!PlayerPrefs.HasKey ("Tutorial_Move")) {
					tutorialMove.SetActive (true);
				}
			}
			if (levelId == 1 || levelId == 9 || levelId == 17 || levelId ==25) {
				if (PlayerPrefs.HasKey ("Tutorial_Move")) {
					enabled = false;
				}
			}
		}

        public void OnPointerDown(PointerEventData eventData)
        {
            _pressed = true;
            // The branch is picked by the object's name, so renaming the object in the scene skips
            // it.
            if (gameObject.name == "Helper_finger_buttonclose"){
                Destroy(helperToDestroy);
                PlayerPrefs.SetString("Helper_Characters_Slide", "hcsl");
            }
			if(gameObject.name == "UltimateJoystick"){
				// The key guard makes this run only until the key is saved, so later presses do
				// nothing here.
				if(!PlayerPrefs.HasKey("Tutorial_Move")){
					PlayerPrefs.SetString("Tutorial_Move", "tumo");
					tutorialMove.SetActive(false);
					enabled = false;
				}
			}
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            _pressed = false;
        }

        public void StopUnexpectedPressed()
        {
            _pressed = false;
        }

        void Update()
        {
            if (!_pressed)
            {
                return;
            }
        }
    }
