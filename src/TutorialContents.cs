using UnityEngine;

public class TutorialContents : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        // Removes itself after three seconds unless it is clicked away sooner.
        Invoke("ClearTutorial", 3);
    }
    
    // Update is called once per frame
    void Update () 
    {
        
    }
    
    public void OnClick()
    {
        ClearTutorial();
    }
    
    void ClearTutorial()
    {
        Destroy(gameObject);
    }
}
