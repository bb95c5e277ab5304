namespace Evsazo.Agent.BL.Services
{
    /// <summary>
    /// Touch actions a remote viewer sends ("action|x|y|width|height"), coded as the commons' Android
    /// MotionEvent actions (ACTION_MASK values); a mouse wheel arrives as ACTION_SCROLL.
    /// </summary>
    public enum ActionMask
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Outside = 4,
        PointerDown = 5,
        PointerUp = 6,
        HoverMove = 7,
        MouseWheel = 8
    }
}
