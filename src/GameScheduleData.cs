/*
 * Holds no data, and its Start and Update methods have empty bodies.
 */
using UnityEngine;
using System.Security.Cryptography;

public class GameScheduleData {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
