using UnityEngine;

public partial class DialoguesIntro : MonoBehaviour
{
  /// <summary>
  /// Delegates to the shared DialoguesManager instance; this class keeps no own validity rule.
  /// </summary>
  public bool TestInterlocuteurValid(PnjManager interlocuteur)
  {
    return DialoguesManager.manager.TestInterlocuteurValid(interlocuteur);
  }


  // Update is called once per frame
  void Update()
  {

  }
}
