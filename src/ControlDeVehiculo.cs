using UnityEngine;


public class ControlDeVehiculo : MonoBehaviour
{
    public PathManager path;
    
    private float velAnim;
    
    void Start ()
    {
        //aseguro que el auto comienze a seguir objetos en el path
        GetComponent<SteerForPathSimplified> ().Path = path.GetPathway();
        
        //Ajuste la animacion del idle segun la velocidad
        AutonomousVehicle avehicle = GetComponent<AutonomousVehicle>();
        
        // Without an AutonomousVehicle, the animators keep their original speed.
        if(avehicle)
        {
            velAnim = avehicle.MaxSpeed;
            
            Animator[] animators = GetComponentsInChildren<Animator>();
            
            for(int i=0;i<animators.Length;i++){
                //la velocidad maxima de los peatones es 10 con lo cual esta es un valor de escala que se aplicara a todo
                animators[i].speed *= (velAnim/10f);
            }
        }
    }
}
