/*
 * Pager entry contract: focus, unfocus and selection callbacks plus access to its Transform.
 */
using UnityEngine;

public interface IPagerItem
{
    void OnGetFocus();
    void OnLoseFocus();
    void OnBeSelected();
    Transform GetTransform();
}
