/*
 * Shows an error popup by activating this GameObject and setting a legacy UI title and TextMeshPro
 * body text; Close hides it again.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ErrorPopupComponent : MonoBehaviour
{
    public Text title;
    public TextMeshProUGUI ContextText;

    public void Pop(string titleSt, string ct)
    {
        gameObject.SetActive(true);

        title.text = titleSt;
        ContextText.text = ct;
    }
    
    public void Close()
    {
        gameObject.SetActive(false);
    }
}
