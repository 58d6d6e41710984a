/*
 * Builds a UnitySteer Vector3Pathway from the positions of child NodoTrafico objects, and creates
 * or removes those nodes.
 */
using UnityEngine;
using UnitySteer;

public class PathManager : MonoBehaviour {
	
	public GameObject modeloNodo;
	public bool esPathCiclico = true;
	
	private IPathway pathway;
	private NodoTrafico ultimoNodo;
	
	private int cantNodos;
	
	private float radioPath = 4;

    public IPathway GetPathway() {
		// Built on the first call and then cached; nodes added, moved or removed later do not
		// change the returned pathway. Points follow GetComponentsInChildren order, with radius 4.
		if (pathway == null) 
		{
			NodoTrafico[] nodos = GetComponentsInChildren<NodoTrafico>();
		
			Vector3[] posicionNodo = new Vector3[nodos.Length];
			for (int i = 0; i < nodos.Length; ++i) 
			{
				posicionNodo[i] = nodos[i].transform.position;
			}
			
			pathway = new Vector3Pathway(posicionNodo, radioPath, esPathCiclico);
		}
		return pathway;
	}
	
	public GameObject AgregarNodo() {
		
		cantNodos++;
		
		GameObject nodo;
		nodo = Instantiate(modeloNodo) as GameObject;
		nodo.transform.parent = transform;
		
		// The first node sits at the manager's position and each later one starts at the previous
		// node's position. After ReiniciarPath, names restart at "_Nodo1".
		if(cantNodos == 1)
		{
			nodo.transform.position = transform.position;
		}
		else
		{	
			nodo.transform.position = ultimoNodo.transform.position;
		}
		
		nodo.name = "_Nodo" +cantNodos;	
		
		ultimoNodo = nodo.GetComponent<NodoTrafico>();
		
		return ultimoNodo.gameObject;
	}
	
	public void ReiniciarPath() {
		cantNodos = 0;
		NodoTrafico[] nodos = GetComponentsInChildren<NodoTrafico>();
		for(int i=0;i<nodos.Length;i++){
			// DestroyImmediate removes each node at once, not at the end of the frame.
			DestroyImmediate(nodos[i].gameObject);
		}
	}
}
