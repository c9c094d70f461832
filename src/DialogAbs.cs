/*
 * Abstract base for dialogs: subclasses implement show and hide, each taking an optional
 * completion callback.
 */
using UnityEngine;

public abstract class DialogAbs : MonoBehaviour {

    public delegate void CallBackShowDialog();
    public delegate void CallBackHideDialog();

    public bool Show = false;

    public abstract void ShowDialog(CallBackShowDialog callback = null);
    public abstract void HideDialog(CallBackHideDialog callback = null);
}
