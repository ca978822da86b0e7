/*
 * Drives one character's row in an exchange panel, where the player's character,
 * GameSetUp.setup.PJ, sets how much Influence, Argent and Partisans to hand to perso. Plus and
 * minus buttons change the pending amounts by 1, by up to 100 with left Control held, or all at
 * once with left Shift held. The amount still available is the PJ's stat minus the panel-wide
 * total from the ExchangePanel's GetTotal methods. After each change two labels are refreshed:
 * perso's stat plus the pending amount, and the PJ's remaining amount. Update tracks the modifier
 * keys and repeats a button's action while it is held.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class InterCharacterTrade : MonoBehaviour {
    /// <summary>
    /// Receiving character, whose stats are only read here as the base that the pending amounts are
    /// added to in the labels.
    /// </summary>
    public PnjManager perso;

    [Space(5)]
    public ExchangePanel manager;

    [Space(10)]
    public int FaceToTransfer;
    public int MoneyToTransfer;
    public int PartisansToTransfer;

    [Space(10)]
    public Button FacePlus;
    public Button FaceMinus;
    [Space(10)]
    public Button MoneyPlus;
    public Button MoneyMinus;
    [Space(10)]
    public Button PartisansPlus;
    public Button PartisansMinus;

    [Space(10)]
    public TextMeshProUGUI Facetxt;
    public TextMeshProUGUI MoneyTxt;
    public TextMeshProUGUI PartisansTxt;

    [Space(10)]
    public TextMeshProUGUI MainCharFacetxt;
    public TextMeshProUGUI MainCharMoneyTxt;
    public TextMeshProUGUI MainCharPartisansTxt;

    [Space(10)]
    public bool ShiftPressed;
    public bool CtrlPressed;
    // Use this for initialization
    void Start () {
        // Buttons are wired once here, while repetition on held buttons is driven from Update.
        FacePlus.onClick.AddListener(AddFace);
        FaceMinus.onClick.AddListener(LessFace);
        MoneyPlus.onClick.AddListener(AddMoney);
        MoneyMinus.onClick.AddListener(LessMoney);
        PartisansPlus.onClick.AddListener(AddPartisans);
        PartisansMinus.onClick.AddListener(LessPartisans);
    }

    /// <summary>
    /// Adds all of the PJ's remaining Influence to this row: with 120 Influence and 20 pending
    /// across the panel, FaceToTransfer grows by 100.
    /// </summary>
    private void TransferAllFace()
    {
        FaceToTransfer += GameSetUp.setup.PJ.Influence- manager.GetTotalFaceToTransfer();
        Facetxt.text = (perso.Influence + FaceToTransfer).ToString();
        MainCharFacetxt.text = (GameSetUp.setup.PJ.Influence - manager.GetTotalFaceToTransfer()).ToString();
    }
    /// <summary>
    /// The PJ label is computed before FaceToTransfer is zeroed, adding this row's amount back to
    /// the remaining pool.
    /// </summary>
    private void UnTransferAllFace()
    {
        MainCharFacetxt.text = (GameSetUp.setup.PJ.Influence - manager.GetTotalFaceToTransfer() + FaceToTransfer).ToString();
        Facetxt.text = (perso.Influence).ToString();
        FaceToTransfer = 0;
    }

    private void AddFace()
    {
        // Does nothing unless the PJ still has Influence left after everything pending in the
        // panel.
        if (GameSetUp.setup.PJ.Influence - manager.GetTotalFaceToTransfer() > 0)
        {
            if (ShiftPressed)
            {
                TransferAllFace(); return; }
            if (CtrlPressed)
            {
                // A Control step is 100, clamped to what is left, so with 40 remaining only 40 is
                // added.
                int toAdd = 100;
                if (toAdd > GameSetUp.setup.PJ.Influence - manager.GetTotalFaceToTransfer())
                {
                    toAdd = GameSetUp.setup.PJ.Influence - manager.GetTotalFaceToTransfer();
                }
                FaceToTransfer +=toAdd;
                
                MainCharFacetxt.text = (GameSetUp.setup.PJ.Influence - manager.GetTotalFaceToTransfer()).ToString();
                Facetxt.text = (perso.Influence + FaceToTransfer).ToString();
                return;
            }
            FaceToTransfer ++;
            MainCharFacetxt.text = (GameSetUp.setup.PJ.Influence - manager.GetTotalFaceToTransfer()).ToString();
            Facetxt.text = (perso.Influence + FaceToTransfer).ToString();
        }
    }

    private void LessFace()
    {
        // Shift clears the row only when something is pending; otherwise the click falls through
        // to the Control or single-step handling.
        if (FaceToTransfer > 0 && ShiftPressed)
        {
            UnTransferAllFace();
            return;
        }
        if (CtrlPressed)
        {
            // Removes up to 100 but never more than is pending, so 30 pending drops to 0.
            int toRemove = 100;
            if (toRemove>FaceToTransfer)
            {
                toRemove = FaceToTransfer;
            }
            FaceToTransfer -=toRemove;
            
            MainCharFacetxt.text = (GameSetUp.setup.PJ.Influence - manager.GetTotalFaceToTransfer()).ToString();
            Facetxt.text = (perso.Influence + FaceToTransfer).ToString();
            return;
        }
        if (FaceToTransfer > 0)
        {
            FaceToTransfer--;
            MainCharFacetxt.text = (GameSetUp.setup.PJ.Influence - manager.GetTotalFaceToTransfer()).ToString();
            Facetxt.text = (perso.Influence + FaceToTransfer).ToString();
        }
    }
    public void TransferAllMoney()
    {
        // Works like TransferAllFace on Argent, bounded by the manager's money total.
        MoneyToTransfer +=GameSetUp.setup.PJ.Argent- manager.GetTotalMoneyToTransfer();
        MoneyTxt.text = (perso.Argent+MoneyToTransfer).ToString();
        MainCharMoneyTxt.text = (GameSetUp.setup.PJ.Argent - manager.GetTotalMoneyToTransfer()).ToString();
    }
    private void UnTransferAllMoney()
    {
        // The PJ label adds this row's money back before the amount is reset to zero.
        MainCharMoneyTxt.text = (GameSetUp.setup.PJ.Argent - manager.GetTotalMoneyToTransfer() + MoneyToTransfer).ToString();
        MoneyTxt.text = perso.Argent.ToString();
        MoneyToTransfer = 0;
    }
    private void AddMoney()
    {
        // Uses the same guard, Control clamp and single step as AddFace, applied to Argent.
        if (GameSetUp.setup.PJ.Argent-manager.GetTotalMoneyToTransfer() > 0)
        {
            if (ShiftPressed)
            {
                TransferAllMoney(); return;
            }
            if (CtrlPressed)
            {
                int toAdd = 100;
                if (toAdd > GameSetUp.setup.PJ.Argent - manager.GetTotalMoneyToTransfer())
                {
                    toAdd = GameSetUp.setup.PJ.Argent - manager.GetTotalMoneyToTransfer();
                }
                MoneyToTransfer += toAdd;
                
                MainCharMoneyTxt.text = (GameSetUp.setup.PJ.Argent - manager.GetTotalMoneyToTransfer()).ToString();
                MoneyTxt.text = (perso.Argent + MoneyToTransfer).ToString();
                return;
            }
            MoneyToTransfer++;
            MainCharMoneyTxt.text = (GameSetUp.setup.PJ.Argent - manager.GetTotalMoneyToTransfer()).ToString();
            MoneyTxt.text =(perso.Argent+ MoneyToTransfer).ToString();
        }
    }

    private void LessMoney()
    {
        // Uses the same Shift, Control and single-step rules as LessFace, applied to
        // MoneyToTransfer.
        if (MoneyToTransfer>0 && ShiftPressed)
        {
            UnTransferAllMoney();
            return;
        }
        if (CtrlPressed)
        {
            int toRemove = 100;
            if (toRemove > MoneyToTransfer)
            {
                toRemove = MoneyToTransfer;
            }
            MoneyToTransfer -= toRemove;
            
            MainCharMoneyTxt.text = (GameSetUp.setup.PJ.Argent - manager.GetTotalMoneyToTransfer()).ToString();
            MoneyTxt.text = (perso.Argent + MoneyToTransfer).ToString();
            return;
        }

        if (MoneyToTransfer > 0)
        {
            MoneyToTransfer--;
            MainCharMoneyTxt.text = (GameSetUp.setup.PJ.Argent - manager.GetTotalMoneyToTransfer()).ToString();
            MoneyTxt.text = (perso.Argent + MoneyToTransfer).ToString();
        }
    }
    private void TransferAllPartisans()
    {
        // Works like TransferAllFace on Partisans, bounded by the manager's partisan total.
        PartisansToTransfer += GameSetUp.setup.PJ.Partisans - manager.GetTotalPartisansToTransfer();
        PartisansTxt.text = (perso.Partisans + PartisansToTransfer).ToString();
        MainCharPartisansTxt.text = (GameSetUp.setup.PJ.Partisans - manager.GetTotalPartisansToTransfer()).ToString();
    }
    private void UnTransferAllPartisans()
    {
        MainCharPartisansTxt.text = (GameSetUp.setup.PJ.Partisans - manager.GetTotalPartisansToTransfer() + PartisansToTransfer).ToString();
        PartisansTxt.text = perso.Partisans.ToString();
        PartisansToTransfer = 0;
    }
    private void AddPartisans()
    {
        // Uses the same guard, Control clamp and single step as AddFace, applied to Partisans.
        if (GameSetUp.setup.PJ.Partisans - manager.GetTotalPartisansToTransfer() > 0)
        {
            if (ShiftPressed)
            {
                TransferAllPartisans(); return;
            }
            if (CtrlPressed)
            {
                int toAdd = 100;
                if (toAdd > GameSetUp.setup.PJ.Partisans - manager.GetTotalPartisansToTransfer())
                {
                    toAdd = GameSetUp.setup.PJ.Partisans - manager.GetTotalPartisansToTransfer();
                }
                PartisansToTransfer += toAdd;
                
                MainCharPartisansTxt.text = (GameSetUp.setup.PJ.Partisans - manager.GetTotalPartisansToTransfer()).ToString();
                PartisansTxt.text = (perso.Partisans + PartisansToTransfer).ToString();
                return;
            }
            PartisansToTransfer++;
            MainCharPartisansTxt.text = (GameSetUp.setup.PJ.Partisans - manager.GetTotalPartisansToTransfer()).ToString();
            PartisansTxt.text = (perso.Partisans + PartisansToTransfer).ToString();
        }
    }

    private void LessPartisans()
    {
        // Uses the same Shift, Control and single-step rules as LessFace, applied to
        // PartisansToTransfer.
        if (PartisansToTransfer>0 && ShiftPressed)
        {
            UnTransferAllPartisans();
            return;
        }
        if (CtrlPressed)
        {
            int toRemove = 100;
            if (toRemove > PartisansToTransfer)
            {
                toRemove = PartisansToTransfer;
            }
            PartisansToTransfer -= toRemove;
            
            MainCharPartisansTxt.text = (GameSetUp.setup.PJ.Partisans - manager.GetTotalPartisansToTransfer()).ToString();
            PartisansTxt.text = (perso.Partisans + PartisansToTransfer).ToString();
            return;
        }

        if (PartisansToTransfer > 0)
        {
            PartisansToTransfer--;
            MainCharPartisansTxt.text = (GameSetUp.setup.PJ.Partisans - manager.GetTotalPartisansToTransfer()).ToString();
            PartisansTxt.text = (perso.Partisans + PartisansToTransfer).ToString();
        }
    }

    public void ResolveTrade()
    {
    }

    // Update is called once per frame
    void Update () {
		// Only the left modifier keys are tracked, and each flag stays set from its key-down frame
		// until its key-up frame.
		if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            ShiftPressed = true;
        }
        if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            ShiftPressed = false;
        }
        if (Input.GetKeyDown(KeyCode.LeftControl))
        {
            CtrlPressed = true;
        }
        if (Input.GetKeyUp(KeyCode.LeftControl))
        {
            CtrlPressed = false;
        }
        // Once a button's Ui_ContinuousPress reports a TimeSincePressed of 15 or more, its action
        // runs again every frame that holds. Each repeat still follows the current Shift and
        // Control flags, so holding Shift transfers everything on the first repeat.
        if (FacePlus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15)
        {
            AddFace();
        }
        if (FaceMinus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15)
        {
            LessFace();
        }
        if (MoneyPlus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15)
        {
            AddMoney();
        }
        if (MoneyMinus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15)
        {
            LessMoney();
        }
        if (PartisansPlus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15)
        {
            AddPartisans();
        }
        if (PartisansMinus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15)
        {
            LessPartisans();
        }







    }

}
