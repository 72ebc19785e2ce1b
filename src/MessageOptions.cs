/*
 * Marked serializable so Unity can save and edit it as a field; ValueType has one member for each
 * typed list (obj, text, num, vect2, vect3) plus None.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MessageOptions{
    public List<string> message = new List<string>();
    public List<ValueType> type = new List<ValueType>();
    public List<Object> obj = new List<Object>();
    public List<string> text = new List<string>();
    public List<float> num = new List<float>();
    public List<Vector2> vect2 = new List<Vector2>();
    public List<Vector3> vect3 = new List<Vector3>();

    public enum ValueType{
        None,
        Object,
        Text,
        Numeric,
        Vector2,
        Vector3
    }
}
