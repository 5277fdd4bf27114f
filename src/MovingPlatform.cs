using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
  public Vector3 PointToGo;
  public float MovementSpeed = 1f;
  bool toPoint = false;
  private float startTime;
  private Vector3 startPoint;

  void Start()
  {
      // The placed position is one end of the path. PointToGo is the other end in world space, not
      // an offset.
      startPoint = transform.position;
      startTime = Time.time;
  }

  void Update()
  {
     if(CheckPoints(transform.position, PointToGo) && !toPoint){
     	toPoint = true;
        startTime = Time.time - Vector3.Distance(transform.position, PointToGo) / MovementSpeed;
     }
     if(CheckPoints(transform.position, startPoint) && toPoint){
     	toPoint = false;
        startTime = Time.time - Vector3.Distance(transform.position, startPoint) / MovementSpeed;
     }
      if(!toPoint){
          // The fraction grows by speed/distance per second. For example, ends 10 units apart at
          // speed 2 give a 5 s leg. Lerp holds at the end once the fraction passes 1.
          float distCovered = (Time.time - startTime) * MovementSpeed;        
          float journeyLength = Vector3.Distance(startPoint, PointToGo);
          
          float fraction = distCovered / journeyLength;
          
          transform.position = Vector3.Lerp(startPoint, PointToGo, fraction);
      }
      else{
          float distCovered = (Time.time - startTime) * MovementSpeed;        
          float journeyLength = Vector3.Distance(startPoint, PointToGo);
          
          float fraction = distCovered / journeyLength;
          
          transform.position = Vector3.Lerp(PointToGo, startPoint, fraction);
      }
  }
  
  /// <summary>
  /// True when the points are within 1 unit on every axis. Reaching an end this way flips the
  /// direction, and the timer is set so the way back starts where the platform is.
  /// </summary>
  bool CheckPoints(Vector3 first, Vector3 second){
  	if(Mathf.Abs(first.x - second.x) <= 1){
  		if(Mathf.Abs(first.y - second.y) <= 1){
  			if(Mathf.Abs(first.z - second.z) <= 1){
  				return true;
  			}else{return false;}
  		}else{return false;}
  	}else{return false;}
  }
}
