/*
 * One static list, InventortList, shared by every caller for the whole run.
 */
using System.Collections.Generic;
using UnityEngine;

public class RTController : MonoBehaviour
{
    public static List<GameObject> InventortList = new List<GameObject>();
}
