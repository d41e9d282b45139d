using UnityEngine;

public class TouchController : BrineZoObject
{
    /// <summary>
    /// Constant held for UI touch handling.
    /// </summary>
    private const int UI_SLUG = 100;

    // chạm thả
    public Vector2 vInputAxis;

    // Di chuyển chậm
    public Vector2 vMove;

    /// <summary>
    /// True while slow movement is active.
    /// </summary>
    public bool isMove;

    // chạm vuốt di chuyển
    public Vector2 vSlideAxis;

    // chạm vuốt tính số cung
    public Vector2 vSlideMove;

    // chạm tại Screen
    public Vector2 vTouchScreen;

    // chạm tại world
    public Vector2 vTouchWorld;

    // VỊ trí chạm
    public Vector2 vTouchPosition;

    // XÁC định chạm hợp lệ
    public bool isTouch;
}
