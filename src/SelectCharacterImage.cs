/*
 * Cycles the selected character appearance on each shuffle-button press. changeAspect moves
 * CharacterManager.manager.SelectedAspect one step through aspect_1 to aspect_13, then back to
 * aspect_1. It then shows the new sprite in the Aspect image. Because the choice lives on the
 * shared manager, other code reading SelectedAspect sees the same value.
 */
using UnityEngine;
using UnityEngine.UI;


public class SelectCharacterImage : MonoBehaviour
{

    public Image Aspect;
    public Button BtnShuffleAspect;

    // Start is called before the first frame update
    void Start()
    {


        BtnShuffleAspect.onClick.AddListener(changeAspect);


    }

    public void changeAspect()
    {

        int randomPort = Random.Range(0, 11);

        // Matching uses the first branch whose field equals the current sprite, so two aspect
        // fields holding the same sprite make the later one unreachable.
        if(CharacterManager.manager.SelectedAspect == CharacterManager.manager.aspect_1)
        {
            CharacterManager.manager.SelectedAspect = CharacterManager.manager.aspect_2;
        }
        else if(CharacterManager.manager.SelectedAspect == CharacterManager.manager.aspect_2)
        {
            CharacterManager.manager.SelectedAspect = CharacterManager.manager.aspect_3;
        }
        else if(CharacterManager.manager.SelectedAspect == CharacterManager.manager.aspect_3)
        {
            CharacterManager.manager.SelectedAspect = CharacterManager.manager.aspect_4;
        }
        else if(CharacterManager.manager.SelectedAspect == CharacterManager.manager.aspect_4)
        {
            CharacterManager.manager.SelectedAspect = CharacterManager.manager.aspect_5;
        }
        else if(CharacterManager.manager.SelectedAspect == CharacterManager.manager.aspect_5)
        {
            CharacterManager.manager.SelectedAspect = CharacterManager.manager.aspect_6;
        }
        else if(CharacterManager.manager.SelectedAspect == CharacterManager.manager.aspect_6)
        {
            CharacterManager.manager.SelectedAspect = CharacterManager.manager.aspect_7;
        }
        else if(CharacterManager.manager.SelectedAspect == CharacterManager.manager.aspect_7)
        {
            CharacterManager.manager.SelectedAspect = CharacterManager.manager.aspect_8;
        }
        else if(CharacterManager.manager.SelectedAspect == CharacterManager.manager.aspect_8)
        {
            CharacterManager.manager.SelectedAspect = CharacterManager.manager.aspect_9;
        }
        else if(CharacterManager.manager.SelectedAspect == CharacterManager.manager.aspect_9)
        {
            CharacterManager.manager.SelectedAspect = CharacterManager.manager.aspect_10;
        }
        else if(CharacterManager.manager.SelectedAspect == CharacterManager.manager.aspect_10)
        {
            CharacterManager.manager.SelectedAspect = CharacterManager.manager.aspect_11;
        }
        else if(CharacterManager.manager.SelectedAspect == CharacterManager.manager.aspect_11)
        {
            CharacterManager.manager.SelectedAspect = CharacterManager.manager.aspect_12;
        }
        else if(CharacterManager.manager.SelectedAspect == CharacterManager.manager.aspect_12)
        {
            CharacterManager.manager.SelectedAspect = CharacterManager.manager.aspect_13;
        }
        else
        {
            // Reached from aspect_13 or from any sprite not among aspect_1 to aspect_12, such as
            // null. Example: aspect_12 goes to aspect_13, and the next press goes back to
            // aspect_1.
            CharacterManager.manager.SelectedAspect = CharacterManager.manager.aspect_1;
        }
        
        Aspect.sprite = CharacterManager.manager.SelectedAspect;
        
    }
    // Update is called once per frame
    void Update()
    {

    }
}
