/*
 * Holds a handler name, a point label and a private id, with no behavior.
 */
using UnityEngine;

public class NASMN : MonoBehaviour {
    public string _handlerName;
    public UILabel _pointLabel;

    private string id;
}
