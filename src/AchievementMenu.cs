/*
 * A draggable panel whose Drag simply calls the base implementation.
 */
using UnityEngine;

class AchievementMenu : UIDraggablePanel
{
    public  void Drag() {        
        base.Drag();
    }

    void Update()
    {
    }
}
