/*
 * Empty component with no members that also runs in edit mode.
 */
using UnityEngine;
using System;

[Serializable,ExecuteInEditMode]
public class EstableceSombras : MonoBehaviour
{
}
