/*
 * Moves the held item with the mouse and turns left clicks into pickups and drops. A click
 * raycasts the UI, keeps only hits tagged Interractable and uses the first. With empty hands it
 * calls OnClick and renders what comes back as a child of this object. When holding something, it
 * calls OnDrop and lets go only if the drop is accepted. When the round ends, anything held is
 * destroyed.
 */
using System.Collections.Generic;
using DefaultNamespace;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    private float mouseX, mouseY;
    private Pickupable holding = null;
    /// <summary>
    /// Caches the GetComponent result per hit object, including null for objects without an
    /// Interactable.
    /// </summary>
    Dictionary<GameObject, Interactable> cache = new Dictionary<GameObject, Interactable>();
    public GraphicRaycaster m_Raycaster;
    public GameObject background;
    PointerEventData m_PointerEventData;
    EventSystem m_EventSystem;
    private Transform currHolding;
    public GameObject cursor;

    void Start()
    {
        // The system cursor is hidden; the cursor object is shown instead whenever nothing is
        // held.
        Cursor.visible = false;
        //Fetch the Event System from the Scene
        m_EventSystem = GetComponent<EventSystem>();
        cursor.transform.localPosition = new Vector3();
        this.gameObject.transform.localPosition = new Vector3();
    }

    void Update()
    {
        // After the round ends, the held item is destroyed so nothing stays attached to the
        // pointer.
        if (!GameManager.gameInProgress && holding != null)
        {
            holding = null;
            Destroy(currHolding.gameObject);
            cursor.SetActive(true);
        }

        if (Input.GetMouseButtonDown(0))
        {
            //Set up the new Pointer Event
            m_PointerEventData = new PointerEventData(m_EventSystem);
            //Set the Pointer Event Position to that of the game object
            m_PointerEventData.position = Input.mousePosition;

            //Create a list of Raycast Results
            List<RaycastResult> results = new List<RaycastResult>();

            //Raycast using the Graphics Raycaster and mouse click position
            m_Raycaster.Raycast(m_PointerEventData, results);

            var resultsWithTag = new System.Collections.ArrayList();
            foreach (RaycastResult result in results)
            {
                if (result.gameObject.CompareTag("Interractable"))
                {
                    resultsWithTag.Add(result);
                }
            }
            if (resultsWithTag.Count > 0)
            {
                // GraphicRaycaster returns hits sorted front to back, so index 0 is the topmost
                // tagged element.
                GameObject item = ((RaycastResult)resultsWithTag[0]).gameObject;
                if (!cache.ContainsKey(item))
                {
                    cache.Add(item, item.GetComponent<Interactable>());
                }

                Interactable interactable = cache[item];
                if (holding == null)
                {
                    // OnClick can return null, for example from an empty builder or stove, the
                    // order board or the trash, and hands then stay empty.
                    holding = interactable.OnClick();
                    if (holding != null)
                    {
                        Music.music.pickUpSound();
                        cursor.SetActive(false);
                        GameObject burger = holding.DoRender(.5f, false);
                        burger.GetComponent<Transform>().SetParent(this.gameObject.transform);
                        burger.GetComponent<Transform>().localPosition = new Vector3(0, 0, 0);
                        currHolding = burger.transform;
                    }
                }
                else
                {
                    // A rejected drop keeps the item in hand.
                    if (interactable.OnDrop(holding))
                    {
                        Music.music.dropSound();
                        holding = null;
                        Destroy(currHolding.gameObject);
                        cursor.SetActive(true);
                    }
                }
            }
        }
        
        // Moves this object, and the held render parented to it, to the pointer every frame, even
        // while the game is paused.
        this.gameObject.GetComponent<Transform>().position = Input.mousePosition;
    }
}
