using UnityEngine;

/// <summary>
/// A party body with exactly ten fixed member slots; unused slots stay null.
/// </summary>
public class OrganesParti : MonoBehaviour

{
    public string nom = "";
    public string description = "";
    public PnjManager membre1;
    public PnjManager membre2;
    public PnjManager membre3;
    public PnjManager membre4;
    public PnjManager membre5;
    public PnjManager membre6;
    public PnjManager membre7;
    public PnjManager membre8;
    public PnjManager membre9;
    public PnjManager membre10;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
