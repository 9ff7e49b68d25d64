/*
 * Shows one of several background textures on envObject, chosen by index, and passes clicks on the
 * background to Gameplay as a click on no card.
 */
using UnityEngine;

public class Environment : MonoBehaviour
{
    public  GameObject   envObject;
    public Texture[] environmentTextures;
    public int       curEnvironment;

    private void Start()
    {        
        SetEnvironment(curEnvironment);
    }

    private void OnMouseDown()
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.Android)
        {
            Gameplay.Instance.CardClick(null);
        }        
    }

    public void SetEnvironment(int envNo)
    {
        curEnvironment = envNo;
        // envNo must be a valid index into environmentTextures, or the array access throws.
        envObject.GetComponent<Renderer>().material.mainTexture = environmentTextures[envNo];
    }
}
