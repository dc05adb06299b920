/*
 * Runs one igloo-cleaning scene. Each frame Update checks where a draggable ice cube and a spade
 * sit against fixed rectangles, and the first hit in each rectangle plays a sound, sets that
 * rectangle's flag and hides a crack or an ice pile. Dropping the cube removes its Drag component,
 * and postIceCubePlacement resets the cube and adds Drag back. Taking a pile puts ice on the spade
 * until it is emptied over the container, and onIceSpadeOut then clears biceContainer so another
 * pile can be taken. When all five GameManager task flags are true, the win texts and final scene
 * appear and Update stops its checks.
 */
using UnityEngine;
using System.Collections;

public class Igloo : MonoBehaviour {


	/// <summary>
	/// Cached in intializeObjects. Its position is tested against the three crack rectangles every
	/// frame.
	/// </summary>
	private GameObject iceCube;
        /// <summary>
        /// Stands in for the spade's position. It is tested against the four pile rectangles and
        /// against the container bounds.
        /// </summary>
        private GameObject spadeRect;
        /// <summary>
        /// Ice shown inside the container after the spade is emptied. onIceSpadeOut hides it again.
        /// </summary>
        private GameObject dumyIcePiece;
        private GameObject spadeContainerRect;
        /// <summary>
        /// Ice shown on the spade. While it is active the spade is carrying ice.
        /// </summary>
        private GameObject spadeDumyIcePiece;
	private GameObject welldone;
        private GameObject texts;
	/// <summary>
	/// One flag per crack. Each is set once and never reset here, and iceCubeDone is raised only
	/// when all three are true.
	/// </summary>
	private bool biceCube, biceCube2, biceCube3;
        private bool bspade1, bspade2, bspade3, bspade4;
        /// <summary>
        /// True from picking up a pile until onIceSpadeOut finishes. While it is true, no other
        /// pile can be picked up.
        /// </summary>
        private bool biceContainer;
        /// <summary>
        /// Set on the frame all five GameManager flags are true. After that Update skips its whole
        /// body, so the win sequence runs once.
        /// </summary>
        private bool isLevelClear;

    private void Start()
    {
        GameManager.Instance.loaddefaults();

        // Raises these particle renderers' sorting orders so they draw over sprites with lower
        // orders. Smoke, at 51, sorts below the other three.
        GameObject.Find("IceOneParticle").GetComponent<ParticleSystem>().transform.renderer.sortingOrder = 100;
        GameObject.Find("IceTwoParticle").GetComponent<ParticleSystem>().transform.renderer.sortingOrder = 100;
        GameObject.Find("stars").GetComponent<ParticleSystem>().transform.renderer.sortingOrder = 100;
        GameObject.Find("smoke").GetComponent<ParticleSystem>().transform.renderer.sortingOrder = 51;

        GameManager.Instance.i_SceneNo = 7;
        // Caches and hides the scene objects before the ad calls. Update reads these fields from
        // its first frame on.
        intializeObjects();

        GameManager.Instance.loadADObj();
        GameManager.Instance.obj.Call("showChartboost");
    }

    void Update () {
		if (!isLevelClear){
			//iceCube bPart1
		if (iceCube.transform.position.x > 0.02293235f){
			if (iceCube.transform.position.y > -0.8513107f){
				if (iceCube.transform.position.x < 0.8613126f){
					if (iceCube.transform.position.y < -0.1011811f && !biceCube){
                        GameObject.Find("pimpleSound").GetComponent<AudioSource>().Play();
                        biceCube = true;
						Debug.Log("iceCube Placed");
						// Removing Drag stops the player from moving the cube while it shrinks.
						// postIceCubePlacement adds Drag back when the tween completes.
						Destroy(GameObject.Find("iceCube").GetComponent<Drag>());
						// onCompleteTarget sends the completion callback to this component, which
						// is where postIceCubePlacement is defined.
						iTween.ScaleTo(GameObject.Find("iceCube"),iTween.Hash("x",0.9f,"y",0.9f,"time",0.5f,"onComplete","postIceCubePlacement","onCompleteTarget",gameObject));
						GameObject.Find("crack1").SetActive(false);
					}
				}
			}
		}
		//iceCube bPart2
		if (iceCube.transform.position.x > -0.4126085f){
			if (iceCube.transform.position.y > -0.5092655f){
				if (iceCube.transform.position.x < 0.3554915f){
					if (iceCube.transform.position.y < 0.205862f && !biceCube2){
						GameObject.Find("pimpleSound").GetComponent<AudioSource>().Play();
                        biceCube2 = true;
						Debug.Log("iceCube Placed");
						Destroy(GameObject.Find("iceCube").GetComponent<Drag>());
						iTween.ScaleTo(GameObject.Find("iceCube"),iTween.Hash("x",0.9f,"y",0.9f,"time",0.5f,"onComplete","postIceCubePlacement","onCompleteTarget",gameObject));
						GameObject.Find("crack2").SetActive(false);
					}
				}
			}
		}
		//iceCube bPart3
		if (iceCube.transform.position.x > -0.3331504f){
			if (iceCube.transform.position.y > -1.939521f){
				if (iceCube.transform.position.x <  0.1965742f){
					if (iceCube.transform.position.y < -0.9330449f && !biceCube3){
						GameObject.Find("pimpleSound").GetComponent<AudioSource>().Play();
                        biceCube3 = true;
						Debug.Log("iceCube Placed");
						Destroy(GameObject.Find("iceCube").GetComponent<Drag>());
						iTween.ScaleTo(GameObject.Find("iceCube"),iTween.Hash("x",0.9f,"y",0.9f,"time",0.5f,"onComplete","postIceCubePlacement","onCompleteTarget",gameObject));
						GameObject.Find("crack3").SetActive(false);
					}
				}
			}
		}
		//ice Spade1
		if (spadeRect.transform.position.x > -0.3331504f){
			if (spadeRect.transform.position.y > -1.939521f){
				if (spadeRect.transform.position.x <  0.1965742f){
					// The !biceContainer test means a spade already loaded with ice cannot take a
					// second pile before it is emptied.
					if (spadeRect.transform.position.y < -0.9330449f && !bspade1 && !biceContainer){
                        GameObject.Find("pimpleSound").GetComponent<AudioSource>().Play();
                        bspade1 = true;
                        biceContainer = true;
						GameObject.Find("iceSpade1").SetActive(false);
						// Slides the container to (-0.576, -2.068) over 1 second. onIceSpadeOut
						// later moves it back out to x -4.576.
						iTween.MoveTo(GameObject.Find("spadeContainer"),iTween.Hash("x",-0.5764304f,"y",-2.068395f,"time",1f,"easeType",iTween.EaseType.easeInOutElastic));
						spadeDumyIcePiece.SetActive(true);
					}
				}
			}
		}
		//ice Spade2
		if (spadeRect.transform.position.x > -0.02083331f){
			if (spadeRect.transform.position.y > -2.177098f){
				if (spadeRect.transform.position.x <  0.607233f){
					if (spadeRect.transform.position.y <-1.549032f && !bspade2 && !biceContainer){
                        GameObject.Find("pimpleSound").GetComponent<AudioSource>().Play();
                        bspade2 = true;
                        biceContainer = true;
						GameObject.Find("iceSpade2").SetActive(false);
						iTween.MoveTo(GameObject.Find("spadeContainer"),iTween.Hash("x",-0.5764304f,"y",-2.068395f,"time",1f,"easeType",iTween.EaseType.easeInOutElastic));
						spadeDumyIcePiece.SetActive(true);
					}
				}
			}
		}
		//ice Spade3
		if (spadeRect.transform.position.x >  0.9250538f){
			if (spadeRect.transform.position.y > -2.199809f){
				if (spadeRect.transform.position.x <  1.500159f){
					if (spadeRect.transform.position.y <-1.216077f && !bspade3 && !biceContainer){
                        GameObject.Find("pimpleSound").GetComponent<AudioSource>().Play();
                        bspade3 = true;
                        biceContainer = true;
						GameObject.Find("iceSpade3").SetActive(false);
						iTween.MoveTo(GameObject.Find("spadeContainer"),iTween.Hash("x",-0.5764304f,"y",-2.068395f,"time",1f,"easeType",iTween.EaseType.easeInOutElastic));
						spadeDumyIcePiece.SetActive(true);
					}
				}
			}
		}
		//ice Spade4
		if (spadeRect.transform.position.x >  1.633898f){
			if (spadeRect.transform.position.y > -2.10767f){
				if (spadeRect.transform.position.x <  2.235723f){
					if (spadeRect.transform.position.y <-1.193787f && !bspade4 && !biceContainer){
                        GameObject.Find("pimpleSound").GetComponent<AudioSource>().Play();
                        bspade4 = true;
                        biceContainer = true;
						GameObject.Find("iceSpade4").SetActive(false);
						iTween.MoveTo(GameObject.Find("spadeContainer"),iTween.Hash("x",-0.5764304f,"y",-2.068395f,"time",1f,"easeType",iTween.EaseType.easeInOutElastic));
						spadeDumyIcePiece.SetActive(true);
					}
				}
			}
		}
		//spadeContainer
		if (spadeRect.transform.position.x > spadeContainerRect.transform.position.x+spadeContainerRect.GetComponent<tk2dSprite>().GetBounds().min.x / 2f){
			if (spadeRect.transform.position.y > spadeContainerRect.transform.position.y+spadeContainerRect.GetComponent<tk2dSprite>().GetBounds().min.y / 2f){
				if (spadeRect.transform.position.x < spadeContainerRect.transform.position.x+spadeContainerRect.GetComponent<tk2dSprite>().GetBounds().max.x / 2f){
					// Requires biceContainer and the ice on the spade, so an empty spade over the
					// bin does nothing and the drop runs once while the flag stays true.
					if (spadeRect.transform.position.y < spadeContainerRect.transform.position.y+spadeContainerRect.GetComponent<tk2dSprite>().GetBounds().max.y / 2f && biceContainer && spadeDumyIcePiece.activeSelf){
                        GameObject.Find("pimpleSound").GetComponent<AudioSource>().Play();
                        GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
						spadeDumyIcePiece.SetActive(false);
						dumyIcePiece.SetActive(true);
						StartCoroutine(onIceSpadeOut());
					}
				}
			}
		}
		if (bspade1 && bspade2 && bspade3 && bspade3 && bspade4){
			GameManager.Instance.spadeDone = true;
		}
		if (biceCube && biceCube2 && biceCube3){
			GameManager.Instance.iceCubeDone = true;
		}
		// longbrushDone, dryerDone and dusterDone are only read in this file, while spadeDone and
		// iceCubeDone are set just above.
		if (GameManager.Instance.longbrushDone && GameManager.Instance.dryerDone && GameManager.Instance.dusterDone && GameManager.Instance.spadeDone && GameManager.Instance.iceCubeDone){
            GameObject.Find("completionSound").GetComponent<AudioSource>().Play();
			isLevelClear = true;
			texts.SetActive(true);
			welldone.SetActive(true);
			StartCoroutine(textPopUp(welldone));
			GameObject.Find("indicators").SetActive(false);
                        GameObject.Find("backScene").SetActive(false);
			Destroy(GameObject.Find("tb"));
			// Slides the final scene to (-0.035, 3.08) over 2 seconds with an elastic ease.
			iTween.MoveTo(GameObject.Find("finalScene"),iTween.Hash("x",-0.03533721f,"y",3.081883f,"time",2f,"easeType",iTween.EaseType.easeInOutElastic));
		}
		// While the level is not clear, these checks run every frame. Each finished task's
		// indicator is sent off to the right through moveOutIgoo.
		if (GameManager.Instance.dryerDone){
			moveOutIgoo(GameObject.Find("dryerInd"));
		}
		if (GameManager.Instance.longbrushDone){
			moveOutIgoo(GameObject.Find("longbrushInd"));
		}
		if (GameManager.Instance.dusterDone){
			moveOutIgoo(GameObject.Find("smallbrushInd"));
		}
		if (GameManager.Instance.iceCubeDone){
			moveOutIgoo(GameObject.Find("icecubeInd"));
		}
		if (GameManager.Instance.spadeDone){
			moveOutIgoo(GameObject.Find("spadeInd"));
		}
		}
	}

        /// <summary>
        /// Waits 0.2 s, slides the container off to x -4.576 over 0.4 s, then waits 0.3 s before
        /// clearing biceContainer and hiding the container ice. Until then biceContainer stays
        /// true, which blocks picking up another pile.
        /// </summary>
        private IEnumerator onIceSpadeOut()
        {
            yield return new WaitForSeconds(0.2f);
            iTween.MoveTo(GameObject.Find("spadeContainer"), iTween.Hash("x", -4.5764304f, "y", -2.068395f, "time", 0.4f, "easeType", iTween.EaseType.easeInOutElastic));
            yield return new WaitForSeconds(0.3f);
            biceContainer = false;
            dumyIcePiece.SetActive(false);
        }

	/// <summary>
	/// Called by iTween when the 0.5 s shrink ends. Snaps the cube to Drag.setPosOnUP, plays the
	/// stars, grows it back to scale 1 over 2 s and restores dragging.
	/// </summary>
	private void postIceCubePlacement(){
		Debug.Log("iceCube visible");
		GameObject.Find("iceCube").transform.position = Drag.setPosOnUP;
        GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
		iTween.ScaleTo(GameObject.Find("iceCube"),iTween.Hash("x",1f,"y",1f,"time",2f));
		GameObject.Find("iceCube").AddComponent<Drag>();
	}

    /// <summary>
    /// Each object is found while still active and only then hidden, because GameObject.Find
    /// returns only active objects. Finding them after SetActive(false) would give null.
    /// </summary>
    private void intializeObjects()
    {
        iceCube = GameObject.Find("iceCube");
        spadeRect = GameObject.Find("spadeRect");
        dumyIcePiece = GameObject.Find("dumyIcePiece");
        spadeContainerRect = GameObject.Find("spadeContainerRect");
        spadeDumyIcePiece = GameObject.Find("spadeDumyIcePiece");
        spadeDumyIcePiece.SetActive(false);
        dumyIcePiece.SetActive(false);
		texts = GameObject.Find("Texts");
		welldone = GameObject.Find("welldone");
		welldone.SetActive(false);
		// Plays the opening text popup, which also hides the Texts group when it ends.
		StartCoroutine(textPopUp(GameObject.Find("maxtext")));
    }

	/// <summary>
	/// Waits 0.5 s, scales the object to 1.5 over 1.5 s, then after 3.5 s more hides it and the
	/// whole Texts group. This is why Update turns texts back on before popping up welldone.
	/// </summary>
	private IEnumerator textPopUp(GameObject obj){
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(obj,iTween.Hash("x",1.5f,"y",1.5f,"time",1.5f,"easeType",iTween.EaseType.easeInOutElastic));
		yield return new WaitForSeconds(3.5f);
		obj.SetActive(false);
		texts.SetActive(false);
	}

	/// <summary>
	/// Acts on a button code. 101 raises the sticker dialog flags on GameManager. 102 and 103 set
	/// EnableRateUs, destroy bgsound and load level 2 or level 1. 11 hides backScene and loads
	/// level 2. Any other code only plays the button sound.
	/// </summary>
	private void finalSceneBtnAction(int i){
        GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
		switch (i) {
		case 101:
			Debug.Log("stickers");
			GameManager.Instance.isStickerDialogClicked = true;
			GameManager.Instance.s_DialogObjectName = "Stickers";
			break;
		case 102:
			Debug.Log("replay");
			GameManager.Instance.EnableRateUs = true;
			Application.LoadLevel(2);
			Destroy(GameObject.Find("bgsound"));
			break;
		case 103:
			Debug.Log("home");
			GameManager.Instance.EnableRateUs = true;
			Destroy(GameObject.Find("bgsound"));
			Application.LoadLevel(1);
			break;
                case 11: GameObject.Find("backScene").SetActive(false); Application.LoadLevel(2);
                    break;
		}
	}

	/// <summary>
	/// Moves only along x, to 4.44, linearly over 0.5 s. y and z are left unchanged.
	/// </summary>
	private void moveOutIgoo(GameObject obj){
		iTween.MoveTo(obj,iTween.Hash("x",4.442778f,"time",0.5f,"easeType",iTween.EaseType.linear));
	}
}
