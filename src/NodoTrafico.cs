/*
 * PathManager collects the children that carry this component as path nodes.
 */
using UnityEngine;

public class NodoTrafico : MonoBehaviour {
}
