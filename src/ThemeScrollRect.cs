/*
 * Receives drag and move events for a level-selection scroll view; only the end of a drag does
 * anything, logging how far the pointer travelled from where it was pressed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XLua;

/// <summary>
/// 关卡选择页面滑动
/// </summary>
[Hotfix]
public class ThemeScrollRect : MonoBehaviour,IBeginDragHandler, IEndDragHandler, IMoveHandler,IDragHandler
{
    private ScrollRect scrollRect;

    // Use this for initialization
    void Start()
    {
        scrollRect = GetComponent<ScrollRect>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnBeginDrag(PointerEventData eventData)
    {
       
    }

  
    public void OnEndDrag(PointerEventData eventData)
    {
        // Logs position minus pressPosition: a press at (100,50) released at (40,50) logs (-60,
        // 0).
        Debug.Log("hhhhhhhhhhhhh:" + (eventData.position - eventData.pressPosition));
    }

    public void OnMove(AxisEventData eventData)
    {
        
    }

    public void OnDrag(PointerEventData eventData)
    {
        
    }
}
