/*
 * Activates the assigned object when the button is clicked; nothing here hides it again.
 */
using UnityEngine;
using UnityEngine.UI;


    public class Open : MonoBehaviour {

   
        public GameObject ObjectToOpen;
        public Button BtnOpen;



    void Start () {
            BtnOpen.onClick.AddListener(DoOpen);	
	}

         void DoOpen(){
		   ObjectToOpen.SetActive(true);
	}
		
}
