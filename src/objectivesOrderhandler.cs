/*
 * Holds the ordered objective fish names for each fishing environment index. ObjectiveHandler
 * fills these lists and ObjectiveType removes entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class ObjectiveList
{
    public List<string> _ObjectiveNames = new List<string>();
   
}
public class objectivesOrderhandler : MonoBehaviour
{
    public static objectivesOrderhandler _instance;
    public ObjectiveList[] _ObjectiveList;
    void Start()
    {
        _instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
