using UnityEngine;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// Moves this object every frame. With isLooping set, rendered children that leave the camera on
/// the left are moved past the rightmost one.
/// </summary>
public class ScrollingScript : MonoBehaviour {
	public Vector2 speed = new Vector2(10, 10);
	public Vector2 direction = new Vector2(-1, 0);
	public bool isLinkedToCamera = false;
	public bool isLooping = false;

	/// <summary>
	/// This list is only built in Start when isLooping is set, so turning isLooping on later leaves
	/// it null.
	/// </summary>
	List<Transform> backgroundPart;

	// Use this for initialization
	void Start () {
		// For infinite background only
		if (isLooping) {
			// Get all the children
			backgroundPart = new List<Transform>();

			for (int i = 0; i < transform.childCount; i++) {
					Transform child = transform.GetChild (i);

					// Add only the visible children
					if (child.renderer != null) {
							backgroundPart.Add (child);
					}
			}

			// Sort by position.
			// Note: Get the children from left to right.
			// We would need to add a few conditions to handle
			// all the possible scrolling directions.
			backgroundPart = backgroundPart.OrderBy(
					t => t.position.x
					).ToList();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Movement
		Vector3 movement = new Vector3(
				speed.x * direction.x,
				speed.y * direction.y,
				0);

		// Multiplying by deltaTime makes speed units per second. Speed.x 10 with direction.x -1
		// moves 10 units left each second.
		movement *= Time.deltaTime;
		transform.Translate(movement);

		// Move the camera
		if (isLinkedToCamera)
		{
			// Giving the camera the same offset keeps this layer still on screen.
			Camera.main.transform.Translate(movement);
		}

		// Loop
		if (isLooping)
		{
			// Get the first object.
			// The list is ordered from left (x position) to right.
			Transform firstChild = backgroundPart.FirstOrDefault();
			
			// The list is empty when no child has a renderer, and then nothing is recycled.
			if (firstChild != null)
			{
				// Check if the child is already (partly) before the camera.
				// We test the position first because the IsVisibleFrom
				// method is a bit heavier to execute.
				if (firstChild.position.x < Camera.main.transform.position.x)
				{
					// If the child is already on the left of the camera,
					// we test if it's completely outside and needs to be
					// recycled.
					if (!firstChild.renderer.IsVisibleFrom(Camera.main))
					{
						// Get the last child position.
						Transform lastChild = backgroundPart.LastOrDefault();
						
						// If the last part sits at x 5 and is 4 wide, the recycled part is placed
						// at x 9.
						Vector3 lastPosition = lastChild.transform.position;
						Vector3 lastSize = (lastChild.renderer.bounds.max - lastChild.renderer.bounds.min);

						// Set the position of the recyled one to be AFTER
						// the last child.
						// Note: Only work for horizontal scrolling currently.
						firstChild.position = new Vector3(lastPosition.x + lastSize.x, firstChild.position.y, firstChild.position.z);
						
						// Set the recycled child to the last position
						// of the backgroundPart list.
						backgroundPart.Remove(firstChild);
						// Removing and re-adding keeps the list ordered left to right, so the
						// first entry is always the leftmost part.
						backgroundPart.Add(firstChild);
					}
				}
			}
		}			
	}
}
