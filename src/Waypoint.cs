/*
 * Marker component whose CompareTo orders waypoints by GameObject name, so sorting an array of
 * markers puts them in name order.
 */
using UnityEngine;
using System;

public class Waypoint : MonoBehaviour, IComparable {
		
	int IComparable.CompareTo(object obj) { 
		Waypoint other = (Waypoint)obj;
		return String.Compare(name, other.name); 
	}
	
	public Vector3 CurrentPosition {
		get { return transform.position; }
		set { transform.position = value; }
	}
}
