/*
 * Holds an Inspector-set list of trail effects that other code can read or replace.
 */
using System.Collections.Generic;
using UnityEngine;
using TrailsFX;
using DG.Tweening;

public class DashProvider : MonoBehaviour
{
    [SerializeField] List<TrailEffect> trailsEffects;
    public List<TrailEffect> TrailsEffects { get => trailsEffects; set => trailsEffects = value; }
}
