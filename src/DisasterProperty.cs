/*
 * Fills, once on first use, a static table mapping each disaster type to a model with its name,
 * description and an action object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public  class DisasterProperty
{
    public static Dictionary<DisasterModel.Type, DisasterModel> detail = new Dictionary<DisasterModel.Type, DisasterModel>();
    static DisasterProperty()
    {
        DisasterModel model = new DisasterModel();
        
        model = new DisasterModel();
        // Registered before its fields are set, which works because the dictionary holds the same
        // object.
        detail[DisasterModel.Type.Fire] = model;
        model.name = "Desertification";
        model.type = DisasterModel.Type.Fire;
        model.des = "Turn  land  into desert";
        model.action = new FireDisaster();

        model = new DisasterModel();
        detail[DisasterModel.Type.Dry] = model;
        model.name = "Evaporation";
        model.type = DisasterModel.Type.Dry;
        model.des = "Turn  ocean  into desert";
        model.action = new Dry();
    }

}
