/*
 * On start, asks the external interface to initialize, then loads the Fishing scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadingHandler : MonoBehaviour
{
    void Start()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize);
        Invoke("LoadGamePlay", 0f);
    }

    void LoadGamePlay()
    {
        SceneManager.LoadScene("Fishing");
    }
}
