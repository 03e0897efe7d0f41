/*
 * Holds an Inspector-assigned button texture; its Start, OnGUI, ShowKT and Login methods contain
 * no statements, so calling them has no effect.
 */
using System.Security.Cryptography.X509Certificates;
using LitJson;
using UnityEngine;

public class KTManager : MonoSingleton<KTManager>
{
    [SerializeField]
    Texture buttonTexture;
	// Use this for initialization
	void Start () {
        
    }
	
	void OnGUI () {
        
    }

    public void ShowKT()
    {
       
    }


    public void Login()
    {
       
    }
    
}
