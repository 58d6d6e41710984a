/*
 * Subject used by Achivment for broadcasting; adds nothing to Subject.
 */
using UnityEngine;

public class AchivmentSubject : Subject {
		
}
