/*
 * Lists the five car models as enum values, numbered 0 to 4 in order.
 */
using UnityEngine;

public enum CarType
{
    Audi,
    LGallardo,
    Kenigsegg,
    LVeneno,
    Bugatti
}
