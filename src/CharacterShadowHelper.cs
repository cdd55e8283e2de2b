/*
 * Forwards the camera's pre-cull and post-render callbacks to the CharacterShadow component on
 * this object's parent, looking it up again on every call.
 */
using UnityEngine;

[AddComponentMenu("")]
public class CharacterShadowHelper : MonoBehaviour
{
    void OnPreCull()
    {
        CharacterShadow shadow = (CharacterShadow)transform.parent.GetComponent(typeof(CharacterShadow));
        shadow.OnPreCull();
    }
    
    void OnPostRender()
    {
        CharacterShadow shadow = (CharacterShadow)transform.parent.GetComponent(typeof(CharacterShadow));
        shadow.OnPostRender();
    }
}
