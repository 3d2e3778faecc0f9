using System;
using System.Collections.Generic;
using UnityEngine;



[Serializable]
public class EnvironMent
{

    public List<FishesList> _FishesList;



}
/// <summary>
/// Plain serializable data, edited in the inspector as entries of the environment's fish list.
/// </summary>
[Serializable]
public class FishesList
{
    public GameObject Fish;
    public GameObject ObjectiveFish; //it is a objectiveobject(ex: ducks are requied instead of the fish);
    public Sprite Fish2d;
    public int MinProbablity;
    public int MaxProbablity;      //MaxProbablity means that all the fish under these probablities are 100% 
    public static FishesList _Insatnce;

    void Start()
    {
        _Insatnce = this;
    }

}
