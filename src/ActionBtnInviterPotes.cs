using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ActionBtnInviterPotes : MonoBehaviour
{

    public Button BtnAction;
    public AssociationManager Association;


    // Start is called before the first frame update
    void Start()
    {
        // The click listener is attached, but DoAction does nothing yet.
        BtnAction.onClick.AddListener(DoAction);
    }

    void DoAction()
    { 
        
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
