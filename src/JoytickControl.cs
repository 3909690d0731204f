/*
 * Implements an on-screen joystick. Pointer events take a touch inside this control's rect,
 * convert it to canvas coordinates, and place the base (Joytick) and knob (Thumb) according to the
 * saved JoytickMode. Delta holds the normalized base-to-knob direction and is updated before
 * OnStartMove and OnMove fire. Update invokes OnMove every frame while dragging and eases the base
 * home after release. When no drag is active, arrow keys push the knob to the rim.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Serialization;

/*
 Trong joytick có 2 thành phần chính:
    (1) Joytick: tương ứng (base)
    (2) Thumb.
*/
public enum JoytickMode
{
    /// <summary>
    /// The base stays where it is, and the knob follows the finger clamped to Radius.
    /// </summary>
    Fix,
    /// <summary>
    /// On press the knob jumps to the touch and the base is pulled along so the gap stays within
    /// Radius; drag repeats this with a smoothed knob.
    /// </summary>
    Dynamic1,
    /// <summary>
    /// Base and knob both jump to the touch on press; during a drag only Update's StaticMode moves
    /// the knob.
    /// </summary>
    Dynamic2,
    /// <summary>
    /// Acts like Dynamic2 on press and like Dynamic1 while dragging.
    /// </summary>
    Dynamic3
}
[System.Serializable]
public class JoytickControl : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    [Header("===== References =====")]
    public bool isShowEvents = true;
    public UnityEvent OnStartMove;              //sự kiện khi Joytick bắt đầu di chuyển.

    public UnityEvent OnMove;
    [System.Serializable]
    public class OnMoveHandler : UnityEvent<Vector2>
    {
    }
    public UnityEvent OnEndMove;                //sự kiện khi joytick kết thúc di chuyển.

    [Header("===== Object References =====")]
    public bool isShowSprite = true;
    public Canvas MyCanvas;                     //Con trỏ tới component canvas.
    public RectTransform Joytick;
    public RectTransform Thumb;

    [Header("===== Custumn joytick =====")]
    public bool IsDynamic;
    public float Radius;
    public bool IsCustumnRadius;
    public bool UseWithKeyBoard;
    public bool isShowJoytickMode = true;
    public JoytickMode JoytickMode;                               //Trạng thái của joytick.
    public Vector2 Delta;                      //Phương di chuyển.
    private Vector2 _defaultPosition;           //Vị trí khởi tạo của Joytick.
    private bool _onDrag;                       //Trạng thái khi nút được kéo.
    private Vector2 _tempPosition;              //Vị trí ngón tay hiện tại đang chạm trên màn hình.

    void Start()
    {
        // Mode index saved under "Joytick", defaulting to Dynamic2. A stored value outside
        // 0..3 falls to the switch default.
        JoytickMode =  (JoytickMode)PlayerPrefs.GetInt("Joytick", (int)JoytickMode.Dynamic2);
        MyCanvas = transform.parent.GetComponent<Canvas>();
        _defaultPosition = Joytick.anchoredPosition;
        if (!IsCustumnRadius)
        {
            // Half the width difference lets the knob edge reach the base edge at full tilt, e.g.
            // a 200-wide base and 80-wide knob give Radius 60.
            Radius = Joytick.sizeDelta.x - Thumb.sizeDelta.x;
            Radius /= 2;
        }
    }

    void Update()
    {
        if (!_onDrag)
        {
            // Lerp clamps its factor at 1, so with Radius 60 at 60 fps (factor 1) the base returns
            // in one frame; a smaller radius returns more slowly. The knob is then snapped onto
            // the base.
            Joytick.anchoredPosition3D = Vector2.Lerp(Joytick.anchoredPosition, _defaultPosition, Time.deltaTime * Radius);
            Thumb.anchoredPosition = Joytick.anchoredPosition;
        }
        else
        {
            
            // While a finger is down, OnMove fires every frame and StaticMode eases the knob
            // toward the last touch, whatever the mode.
            UpdateJoytick();
            StaticMode();
        }
        //Cho phép di chuyển nhân vật chính bằng 4 phím mũi tên trên bàn phím.
        UseWithKeyBoard = true;
        if (UseWithKeyBoard && !_onDrag)
        {
            // Keys are checked up, down, left, right, and the first one held wins, so no diagonal
            // results. Each puts the knob at the rim, making Delta the unit axis vector.
            if (Input.GetKey(KeyCode.UpArrow))
            {
                Thumb.anchoredPosition = Joytick.anchoredPosition + Vector2.up * Radius;
                Delta = Thumb.anchoredPosition - Joytick.anchoredPosition;
                Delta.Normalize();
                OnMove.Invoke();
                return;
            }
            if (Input.GetKey(KeyCode.DownArrow))
            {
                Thumb.anchoredPosition = Joytick.anchoredPosition + Vector2.down * Radius;
                Delta = Thumb.anchoredPosition - Joytick.anchoredPosition;
                Delta.Normalize();
                OnMove.Invoke();
                return;
            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                Thumb.anchoredPosition = Joytick.anchoredPosition + Vector2.left * Radius;
                Delta = Thumb.anchoredPosition - Joytick.anchoredPosition;
                Delta.Normalize();
                OnMove.Invoke();
                return;
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                Thumb.anchoredPosition = Joytick.anchoredPosition + Vector2.right * Radius;
                Delta = Thumb.anchoredPosition - Joytick.anchoredPosition;
                Delta.Normalize();
                OnMove.Invoke();
                return;
            }
            // With no drag and no arrow held, OnEndMove fires every frame.
            OnEndMove.Invoke();
            return;
        }
    }

    private void OnDrawGizmos()
    {
    }

    void UpdateJoytick()
    {
        OnMove.Invoke();
    }
    //Khi người dùng nhấn nút Joytick.
    public void OnPointerDown(PointerEventData eventData)
    {
        _onDrag = true;
        GetPosition();
        // Touch height is capped at 400 canvas units, so the control cannot be placed above that.
        if (_tempPosition.y > 400)
        {
            _tempPosition.y = 400;
        }
        switch (JoytickMode)
        {
            case JoytickMode.Fix:
                StaticMode();
                break;
            case JoytickMode.Dynamic1:
                Thumb.anchoredPosition = _tempPosition;
                if ((Thumb.anchoredPosition - Joytick.anchoredPosition).magnitude > Radius)
                {
                    // Pulls the base along the knob line until the gap equals Radius: with Radius
                    // 60 and the knob 100 units right, the base moves 40 toward it.
                    Joytick.anchoredPosition = Thumb.anchoredPosition - (Thumb.anchoredPosition - Joytick.anchoredPosition).normalized * Radius;
                }
                break;
            case JoytickMode.Dynamic2:
                Thumb.anchoredPosition = _tempPosition;
                Joytick.anchoredPosition = _tempPosition;
                break;
            case JoytickMode.Dynamic3:
                Thumb.anchoredPosition = _tempPosition;
                Joytick.anchoredPosition = _tempPosition;
                break;
            default:
                break;
        }
        // Delta carries direction only; when knob and base coincide, Normalize leaves it at zero.
        Delta = Thumb.anchoredPosition - Joytick.anchoredPosition;
        Delta.Normalize();
        OnStartMove.Invoke();
    }
    //Khi người dùng thả nút.
    public void OnPointerUp(PointerEventData eventData)
    {

        OnEndMove.Invoke();
        _onDrag = false;
    }
    //Khi người dùng kéo nút.
    public void OnDrag(PointerEventData eventData)
    {
        GetPosition();
        if (_tempPosition.y > 400)
        {
            _tempPosition.y = 400;
        }
        _onDrag = true;
        if (JoytickMode == JoytickMode.Fix)
        {
            StaticMode();
        }
        if (JoytickMode == JoytickMode.Dynamic1 || JoytickMode == JoytickMode.Dynamic3)
        {
            // The knob chases the touch with factor deltaTime*10 instead of snapping, and the base
            // is then dragged to keep within Radius.
            Thumb.anchoredPosition = Vector2.Lerp(Thumb.anchoredPosition, _tempPosition, Time.deltaTime * 10);
            if ((Thumb.anchoredPosition - Joytick.anchoredPosition).magnitude > Radius)
            {
                Joytick.anchoredPosition = Thumb.anchoredPosition - (Thumb.anchoredPosition - Joytick.anchoredPosition).normalized * Radius;
            }
        }
        Delta = Thumb.anchoredPosition - Joytick.anchoredPosition;
        Delta.Normalize();
    }
    void StaticMode()
    {
        // The target is clamped to the Radius circle around the base. The knob then moves at
        // factor deltaTime*20, so at 60 fps each call covers a third of the remaining gap.
        if ((_tempPosition - Joytick.anchoredPosition).magnitude > Radius)
        {
            Thumb.anchoredPosition = Vector2.Lerp(Thumb.anchoredPosition, Joytick.anchoredPosition + (_tempPosition - Joytick.anchoredPosition).normalized * Radius, Time.deltaTime * 20);
        }
        else
        {

            Thumb.anchoredPosition = Vector2.Lerp(Thumb.anchoredPosition, _tempPosition, Time.deltaTime * 20);
        }
    }
    void GetPosition()
    {
        
            // Takes the first touch, in Input order, that lies inside this control's rect; if none
            // does, _tempPosition keeps its old value.
            if (Input.touchCount > 0)
            {
                for (int i = 0, j = Input.touchCount; i < j; i++)
                {
                    if (CheckPoint(Input.GetTouch(i).position))
                    {
                        _tempPosition = ConvertToCanvasPoint(Input.GetTouch(i).position);
                        break;
                    }
                }
            }
    }
    Vector2 ConvertToCanvasPoint(Vector2 input)
    {
        Vector2 res;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(MyCanvas.transform as RectTransform, input, MyCanvas.worldCamera, out res);
        // The local point is measured from the canvas pivot. Adding half the canvas size shifts
        // the origin, so with a centered pivot the center of a 1080x1920 canvas becomes (540,
        // 960).
        return res + MyCanvas.GetComponent<RectTransform>().sizeDelta / 2;
    }
    bool CheckPoint(Vector2 position)
    {
        // The canvas camera is used for the hit test; it is null for overlay canvases.
        if (RectTransformUtility.RectangleContainsScreenPoint(transform as RectTransform, position, MyCanvas.worldCamera))
            return true;
        return false;
    }
}
