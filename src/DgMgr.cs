/*
 * Accumulates debug messages, one per line, and redraws the whole collected text in a 45-point
 * label on every GUI pass; nothing shown here clears it.
 */
using UnityEngine;
using System.Text;



public class DgMgr : Singleton<DgMgr>
{
    private StringBuilder sb;

    // Use this for initialization
    void Start()
    {
        sb = new StringBuilder();
    }

    public void Dg(string msg)
    {
        sb.Append(msg);
        sb.AppendLine();
    }

    void OnGUI()
    {
        var style = new GUIStyle();
        style.fontSize = 45;
        GUILayout.Label(sb.ToString(), style);
    }
}
