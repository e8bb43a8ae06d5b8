using UnityEngine;

public class HUDObjectDragHandler : MonoBehaviour
{
}
