// Stand-in for Unity's CharacterShadow sample (the Standard Assets shadow projector), outside code
// that cannot be had here: on Start it makes a child object with a camera and the
// CharacterShadowHelper that the game ships; its OnPreCull and OnPostRender mark the span in which
// that camera renders. Nothing is drawn.
using UnityEngine;

public class CharacterShadow : MonoBehaviour
{
    /// <summary>True while the shadow camera renders.</summary>
    public bool rendering;

    void Start()
    {
        GameObject shadowCamera = new GameObject("CharacterShadow camera");
        shadowCamera.transform.parent = transform;
        shadowCamera.AddComponent<Camera>();
        shadowCamera.AddComponent<CharacterShadowHelper>();
    }

    public void OnPreCull() { rendering = true; }
    public void OnPostRender() { rendering = false; }
}
