/*
 * Floats a UI Text along direction at speed units per second while fading its alpha from its
 * starting value to zero over about fadeTime seconds, then destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class EffetsText : MonoBehaviour
{
    public float speed;
    public Vector3 direction;
    public float fadeTime;
    
    void Start()
    {
        StartCoroutine(FadeOut());
    }

    void Update()
    {
        float distance = speed * Time.deltaTime;
        transform.Translate(direction * distance);
    }
    
    IEnumerator FadeOut()
    {  
        float startAlpha = GetComponent<Text>().color.a;
        // With fadeTime 2 the rate is 0.5, so progress reaches 1 after about two seconds of
        // frames.
        float rate = 1.0f / fadeTime;
        float progress = 0.0f;
        
        while(progress < 1.0f)
        {
            Color tmpColor = GetComponent<Text>().color;
            GetComponent<Text>().color = new Color(tmpColor.r, tmpColor.g, tmpColor.b, Mathf.Lerp(startAlpha, 0, progress));
            progress += rate * Time.deltaTime;
            yield return null;
        }
        
        Destroy(this.gameObject);
    }
}
