/*
 * Runs one treatment scene for a polar bear. Each frame it tests whether dragged tool markers sit
 * inside fixed world-space boxes, and on a hit it plays sounds, sprite swaps and animations, then
 * records progress as flags on the shared GameManager.Instance. Nail removal takes two steps:
 * touching a nail sets btray and slides the tray in, then dropping onto the tray calls
 * onNailPluckOut, which sends the tray away and clears btray. Animation-complete callbacks and
 * coroutines finish each treatment and slide a treatment chart in and out. When all five manager
 * flags are true, Update shows the well-done pop-up once; the button handlers switch views and
 * load levels.
 */
using UnityEngine;
using System.Collections;

public class PolarBear : MonoBehaviour {

	/// <summary>
	/// These are cached by name in initializeAllObject. Update reads the rect objects' positions
	/// every frame, so that lookup must finish before the first Update.
	/// </summary>
	GameObject injectionRect;
	GameObject injectionTool;
	GameObject injection;
	GameObject hammerRect;
	GameObject plasRect;
	GameObject dummyNail;
	GameObject trayRect;
	GameObject syrupRect;
	GameObject fscenebtn;
	GameObject welldone;
	GameObject texts;
	/// <summary>
	/// True from the moment a nail is grabbed until onNailPluckOut runs. While it is set, no other
	/// nail box can fire, so only one nail is handled at a time.
	/// </summary>
	bool btray = false;
	/// <summary>
	/// Each nail has its own flag. Once a flag is set, that nail's box is ignored. All six together
	/// set nailDone.
	/// </summary>
	bool bnail1 = false;
	bool bnail2 = false;
	bool bnail3 = false;
	bool bnail4 = false;
	bool bnail5 = false;
	bool bnail6 = false;

	// Use this for initialization
	void Start () {
		GameManager.Instance.loaddefaults ();
	    // A sorting order of 100 on these four particle renderers draws them in front of sprites
	    // that have lower sorting orders.
	    GameObject.Find ("IceOneParticle").GetComponent<ParticleSystem>().transform.renderer.sortingOrder = 100;
		GameObject.Find ("IceTwoParticle").GetComponent<ParticleSystem>().transform.renderer.sortingOrder = 100;
		GameObject.Find ("stars").GetComponent<ParticleSystem>().transform.renderer.sortingOrder = 100;
		GameObject.Find ("iceparticale").GetComponent<ParticleSystem>().transform.renderer.sortingOrder = 100;
		
		GameManager.Instance.i_SceneNo=5 ;
		// This must run before Update, which dereferences the cached objects without null checks.
		initializeAllObject ();
		GameManager.Instance.loadADObj ();
		GameManager.Instance.obj.Call ("showChartboost",new object[]{});
	}
	
	// Update is called once per frame
	void Update () {
		// The drag checks run only until the bear is done. The completion check and the indicator
		// moves below run on every frame regardless.
		if(!GameManager.Instance.isBearDone){
			//---------- injctionRect & dragg  collider------
			if(injectionRect.transform.position.x>0.4119301f){
				if(injectionRect.transform.position.y>0.8375914f){
					if(injectionRect.transform.position.x<0.7140127f){
						if(injectionRect.transform.position.y<1.112211f){
							// binjection is set at once, so this block fires a single time. The
							// tool is swapped for the injection object, and postInjectionPlacement
							// carries on after a delay.
							if(!GameManager.Instance.binjection){
								GameObject.Find("injectionSound").GetComponent<AudioSource>().Play();
								GameManager.Instance.binjection =true;
								injectionTool.SetActive(false);
								injection.SetActive(true);
								GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId= GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc2_img_explaughing_03");
								GameObject.Find("maxhappy").GetComponent<AudioSource>().Play();
								// Removing Drag stops the player from moving the tool while the
								// injection sequence plays.
								Destroy(injectionTool.GetComponent<Drag>());
								StartCoroutine(postInjectionPlacement());
							}
						}
					}
				}
			}
			//------hammerBear----------
			if(hammerRect.transform.position.x>-1.076405f){
				if(hammerRect.transform.position.y>-1.320324f){
					if(hammerRect.transform.position.x<1.133515f){
						if(hammerRect.transform.position.y<-0.5507985f){
							// bhammerbear is set only in postIceAnimationCompleted. While the
							// marker stays inside the box, this block therefore repeats each
							// frame, and the isPlaying check keeps the hammer sound from
							// restarting on every one of those frames.
							if(!GameManager.Instance.bhammerbear){
								Debug.Log("hammer");
								if(!GameObject.Find("hammerSound").GetComponent<AudioSource>().isPlaying){
									GameObject.Find("hammerSound").GetComponent<AudioSource>().Play();
								}
								GameObject.Find("iceparticale").GetComponent<ParticleSystem>().Play();
								GameObject.Find("hammer").GetComponent<tk2dSpriteAnimator>().Play();
							   	GameObject.Find("ice").GetComponent<tk2dSpriteAnimator>().Play();
								// The handler is assigned, not added, so repeated frames replace
								// the callback instead of stacking copies of it.
								GameObject.Find("ice").GetComponent<tk2dSpriteAnimator>().AnimationCompleted=postIceAnimationCompleted;
							}
						}
					}
				}
			}
			//----------plasRect------
			if(plasRect.transform.position.x>-1.298152f){
				if(plasRect.transform.position.y>-1.317709f){
					if(plasRect.transform.position.x<-0.99887f){
						if(plasRect.transform.position.y<-0.999722f){
							if(!bnail1 && !btray){
								bnail1 =true;
								btray = true;
								GameObject.Find("maxhappy").GetComponent<AudioSource>().Play();
								GameObject.Find("nailSound").GetComponent<AudioSource>().Play();
								GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId= GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc2_img_explaughing_03");
								GameObject.Find("screwPlas").GetComponent<tk2dSpriteAnimator>().Play();
								GameObject.Find("nail1").SetActive(false);
								// Every nail box sends the tray to the same spot, where the
								// plasRect marker can be dropped onto it.
								iTween.MoveTo(GameObject.Find("tray"), iTween.Hash("x",-1.697692f,"y",-0.4100906f, "time", 2f, "easeType", iTween.EaseType.easeInOutElastic));
							}
						}
					}
				}
			}
			// Same pattern for nail2, which also plays the stars particles.
			if(plasRect.transform.position.x>-0.7586489f){
				if(plasRect.transform.position.y>-1.742221f){
					if(plasRect.transform.position.x<-0.2345319f){
						if(plasRect.transform.position.y<-1.305456f){
							if(!bnail2 && !btray){
								bnail2 =true;
								btray = true;
								GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
								GameObject.Find("maxhappy").GetComponent<AudioSource>().Play();
								GameObject.Find("nailSound").GetComponent<AudioSource>().Play();
								GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId= GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc2_img_explaughing_03");
								GameObject.Find("screwPlas").GetComponent<tk2dSpriteAnimator>().Play();
								GameObject.Find("nail2").SetActive(false);
								 iTween.MoveTo(GameObject.Find("tray"), iTween.Hash("x",-1.697692f,"y",-0.4100906f, "time", 2f, "easeType", iTween.EaseType.easeInOutElastic));
							}
						}
					}
				}
			}
			// Same pattern for nail3. The x bounds nearly match nail2's, but the y range is far
			// higher, so the two boxes do not overlap.
			if(plasRect.transform.position.x>-0.7586491f){
				if(plasRect.transform.position.y>0.507114f){
					if(plasRect.transform.position.x<-0.3873999f){
						if(plasRect.transform.position.y<0.8565251f){
							if(!bnail3 && !btray){
								bnail3=true;
								btray = true;
								GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
								GameObject.Find("maxhappy").GetComponent<AudioSource>().Play();
								GameObject.Find("nailSound").GetComponent<AudioSource>().Play();
								GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId= GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc2_img_explaughing_03");
								GameObject.Find("screwPlas").GetComponent<tk2dSpriteAnimator>().Play();
								GameObject.Find("nail3").SetActive(false);
								iTween.MoveTo(GameObject.Find("tray"), iTween.Hash("x",-1.697692f,"y",-0.4100906f, "time", 2f, "easeType", iTween.EaseType.easeInOutElastic));
							}
						}
					}
				}
			}
			// Same pattern for nail4.
			if(plasRect.transform.position.x>0.8355389f){
				if(plasRect.transform.position.y>-1.829574f){
					if(plasRect.transform.position.x<1.163111f){
						if(plasRect.transform.position.y<-1.502001f){
							if(!bnail4 && !btray){
								bnail4=true;
								btray = true;
								GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
								GameObject.Find("maxhappy").GetComponent<AudioSource>().Play();
								GameObject.Find("nailSound").GetComponent<AudioSource>().Play();
								GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId= GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc2_img_explaughing_03");
								GameObject.Find("screwPlas").GetComponent<tk2dSpriteAnimator>().Play();
								GameObject.Find("nail4").SetActive(false);
								iTween.MoveTo(GameObject.Find("tray"), iTween.Hash("x",-1.697692f,"y",-0.4100906f, "time", 2f, "easeType", iTween.EaseType.easeInOutElastic));
							}
						}
					}
				}
			}
			// Same pattern for nail5.
			if(plasRect.transform.position.x>0.3332596f){
				if(plasRect.transform.position.y>-2.397367f){
					if(plasRect.transform.position.x<0.7263474f){
						if(plasRect.transform.position.y<-2.135309f){
							if(!bnail5 && !btray){
								bnail5 =true;
								btray = true;
								GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
								GameObject.Find("maxhappy").GetComponent<AudioSource>().Play();
								GameObject.Find("nailSound").GetComponent<AudioSource>().Play();
								GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId= GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc2_img_explaughing_03");
								GameObject.Find("screwPlas").GetComponent<tk2dSpriteAnimator>().Play();
								GameObject.Find("nail5").SetActive(false);
								iTween.MoveTo(GameObject.Find("tray"), iTween.Hash("x",-1.697692f,"y",-0.4100906f, "time", 2f, "easeType", iTween.EaseType.easeInOutElastic));
							}
						}
					}
				}
			}
			// Same pattern for nail6.
			if(plasRect.transform.position.x>-1.086223f){
				if(plasRect.transform.position.y>-2.812293f){
					if(plasRect.transform.position.x<-0.5839438f){
						if(plasRect.transform.position.y<-2.550235f){
							if(!bnail6 && !btray){
								bnail6 = true;
								btray = true;
								GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
								GameObject.Find("maxhappy").GetComponent<AudioSource>().Play();
								GameObject.Find("nailSound").GetComponent<AudioSource>().Play();
								GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId= GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc2_img_explaughing_03");
								GameObject.Find("screwPlas").GetComponent<tk2dSpriteAnimator>().Play();
								GameObject.Find("nail6").SetActive(false);
								iTween.MoveTo(GameObject.Find("tray"), iTween.Hash("x",-1.697692f,"y",-0.4100906f, "time", 2f, "easeType", iTween.EaseType.easeInOutElastic));
							}
						}
					}
				}
			}
			//-------------plasTray  collider--------------------------------------
			if(plasRect.transform.position.x>trayRect.transform.position.x+trayRect.GetComponent<tk2dSprite>().GetBounds().min.x/2){
				if(plasRect.transform.position.y>trayRect.transform.position.y+trayRect.GetComponent<tk2dSprite>().GetBounds().min.y/2){
					if(plasRect.transform.position.x<trayRect.transform.position.x+trayRect.GetComponent<tk2dSprite>().GetBounds().max.x/2){
						if(plasRect.transform.position.y<trayRect.transform.position.y+trayRect.GetComponent<tk2dSprite>().GetBounds().max.y/2){
							// This only reacts after a nail is grabbed. onNailPluckOut clears
							// btray in the same frame, so the tray sound and the tray return
							// happen once per nail.
							if(btray){
								GameObject.Find("traySound").GetComponent<AudioSource>().Play();
								onNailPluckOut();
							}
						}
					}
				}
			}//---------------syrupRect  collider--------------------------------------
			// Syrup box: x in (-0.4159238, 0.7038705), y in (-0.7038707, -0.1919656). bsyrup is
			// set immediately, so the spoon animation starts once, and postSyrupAction runs when
			// it completes.
			if(syrupRect.transform.position.x>-0.4159238f){
				if(syrupRect.transform.position.y>-0.7038707f){
					if(syrupRect.transform.position.x<0.7038705f){
						if(syrupRect.transform.position.y<-0.1919656f){
							if(!GameManager.Instance.bsyrup){
								GameManager.Instance.bsyrup =true;
								GameObject.Find("medicinedSound").GetComponent<AudioSource>().Play();
								GameObject.Find("spoon").GetComponent<tk2dSpriteAnimator>().Play();
								GameObject.Find("spoon").GetComponent<tk2dSpriteAnimator>().AnimationCompleted=postSyrupAction;
							}
						}
					}
				}
			}
			// Once all six flags are set, nailDone becomes true; nothing in this class clears it.
			if(bnail1 && bnail2 && bnail3 && bnail4 && bnail5 && bnail6){
				GameManager.Instance.nailDone =true;
			}
		}
			
		// The !isBearDone term, together with setting it true, makes this celebration run once.
		// Setting it also stops the drag checks above.
		if(GameManager.Instance.bsyrup && GameManager.Instance.bhammerbear && GameManager.Instance.binjection && GameManager.Instance.nailDone && GameManager.Instance.btowelbear  && !GameManager.Instance.isBearDone){
			GameManager.Instance.isBearDone =true;
			Debug.Log("all done");
			GameObject.Find("completionSound").GetComponent<AudioSource>().Play();
			welldone.SetActive(true);
			texts.SetActive(true);
		    // textPopUp later hides welldone and the Texts group.
		    StartCoroutine(textPopUp(welldone));
		}
		
		
		
		// While a flag is true, MoveTo is issued again on every frame, so its indicator keeps
		// heading to x = -4.442778.
		if(GameManager.Instance.btowelbear){
			moveOutScene(GameObject.Find("dustInd"));
		} 
		if(GameManager.Instance.bhammerbear){
			moveOutScene(GameObject.Find("iceInd"));
		} 
		if(GameManager.Instance.binjection){
			moveOutScene(GameObject.Find("injectionInd"));
		} 
		if(GameManager.Instance.nailDone){
			moveOutScene(GameObject.Find("nailnd"));
		} 
		if(GameManager.Instance.bsyrup){
			moveOutScene(GameObject.Find("soarThroatInd"));
		} 
	}
	
	//------ function defination--------
	void postSyrupAction(tk2dSpriteAnimator arg1,tk2dSpriteAnimationClip arg2){
		// Runs when the spoon animation finishes. It sets the crying face, hides the soarThroat
		// sprite through alpha 0, plays stars and rewinds the spoon.
		GameObject.Find("maxcry").GetComponent<AudioSource>().Play();
		GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId= GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc2_img_expcrying_03");
		GameObject.Find("soarThroat").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
		GameObject.Find("spoon").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
		// The spoon snaps to Drag.setPosOnUP. Its Drag is then destroyed, and resestDrag adds a
		// new one after 0.5 seconds.
		GameObject.Find("spoon").transform.position=Drag.setPosOnUP;
		Destroy(GameObject.Find("spoon").GetComponent<Drag>());
		StartCoroutine(resestDrag(GameObject.Find("spoon")));
	}
	/// <summary>
	/// This is the second step for each nail. It shows the dummy nail, rewinds the pliers, slides
	/// the tray out to (-4.798717, -0.08744287) and clears btray so the next nail can be grabbed.
	/// hidedummyNail hides the dummy nail one second later.
	/// </summary>
	void onNailPluckOut(){
		dummyNail.SetActive(true);
		GameObject.Find("screwPlas").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
		iTween.MoveTo(GameObject.Find("tray"), iTween.Hash("x",-4.798717f,"y",-0.08744287f, "time", 2f, "easeType", iTween.EaseType.easeInOutElastic));
		btray = false;
		GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId= GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc2_img_expcrying_03");
		GameObject.Find("maxcry").GetComponent<AudioSource>().Play();
		StartCoroutine(hidedummyNail());
	}
	/// <summary>
	/// Waits 0.5 s and then gives obj a fresh Drag. When bsyrup is true, it plays the chart
	/// sequence: chart to (0,0) over 0.5 s with coughSyrup shown, the hand animation after 1 s, the
	/// chart out to x = 7 after another 1.4 s, and the text hidden after another 0.8 s, about 3.7 s
	/// in all.
	/// </summary>
	IEnumerator resestDrag(GameObject obj){
		yield return new WaitForSeconds(0.5f);
		obj.AddComponent<Drag>();
		//-----Text animation ---
		if(GameManager.Instance.bsyrup ){
			Debug.Log("heloowwwss");
			iTween.MoveTo(GameObject.Find("treatmentChart"), iTween.Hash("x",0,"y",0, "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
			GameObject.Find("coughSyrup").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			yield return new WaitForSeconds(1f);
			GameObject.Find("hand").GetComponent<tk2dSpriteAnimator>().Play();
			yield return new WaitForSeconds(1.4f);
			iTween.MoveTo(GameObject.Find("treatmentChart"), iTween.Hash("x",7f,"y",0, "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
			yield return new WaitForSeconds(0.8f);
			GameObject.Find("coughSyrup").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		}
	}
	/// <summary>
	/// nailDone is already true by the time the last nail is plucked, because Update sets it in the
	/// frame the sixth nail is grabbed. The chart therefore appears after the final nail only.
	/// </summary>
	IEnumerator hidedummyNail(){
		yield return new WaitForSeconds(1f);
		dummyNail.SetActive(false);
		//-------Text animation ---
		if(GameManager.Instance.nailDone){
			iTween.MoveTo(GameObject.Find("treatmentChart"), iTween.Hash("x",0,"y",0, "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
			GameObject.Find("nailRemoverText").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			yield return new WaitForSeconds(1f);
			GameObject.Find("hand").GetComponent<tk2dSpriteAnimator>().Play();
			yield return new WaitForSeconds(1.4f);
			iTween.MoveTo(GameObject.Find("treatmentChart"), iTween.Hash("x",7f,"y",0, "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
			yield return new WaitForSeconds(0.8f);
			GameObject.Find("nailRemoverText").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		}
	}
	
	/// <summary>
	/// Fires when the ice animation ends. Setting bhammerbear here is what finally stops the hammer
	/// block in Update from repeating.
	/// </summary>
	void postIceAnimationCompleted(tk2dSpriteAnimator arg1,tk2dSpriteAnimationClip arg2){
		GameObject.Find("maxhappy").GetComponent<AudioSource>().Play();
		GameObject.Find("hammerSound").GetComponent<AudioSource>().Stop();
		GameManager.Instance.bhammerbear=true;
		GameObject.Find("iceparticale").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hammer").GetComponent<tk2dSpriteAnimator>().Stop();
		// Once ice is inactive, GameObject.Find no longer returns it. The hammer block must
		// therefore stay guarded by bhammerbear to avoid a null lookup.
		GameObject.Find("ice").SetActive(false);
		StartCoroutine(hammerTextShow());
	}
	/// <summary>
	/// Uses the same chart timing as resestDrag: in over 0.5 s, hand after 1 s, out after 1.4 s,
	/// text hidden 0.8 s later.
	/// </summary>
	IEnumerator hammerTextShow(){
		//---------------text animation---------------
		if(GameManager.Instance.bhammerbear ){
			iTween.MoveTo(GameObject.Find("treatmentChart"), iTween.Hash("x",0,"y",0, "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
			GameObject.Find("hammerText").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			yield return new WaitForSeconds(1f);
			GameObject.Find("hand").GetComponent<tk2dSpriteAnimator>().Play();
			yield return new WaitForSeconds(1.4f);
			iTween.MoveTo(GameObject.Find("treatmentChart"), iTween.Hash("x",7f,"y",0, "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
			yield return new WaitForSeconds(0.8f);
			GameObject.Find("hammerText").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		}
	}
	
	/// <summary>
	/// GameObject.Find skips inactive objects, so dummyNail, injection, fscenebtn and welldone are
	/// cached before they are deactivated, which lets them be shown again later.
	/// </summary>
	void initializeAllObject(){
		injectionRect = GameObject.Find("injectionRect");
		injectionTool= GameObject.Find("injectionTool");
		hammerRect= GameObject.Find("hammerRect");
		plasRect= GameObject.Find("plasRect");
		syrupRect= GameObject.Find("syrupRect");
		trayRect = GameObject.Find("trayRect");
		
		dummyNail = GameObject.Find("dummyNail");
		dummyNail.SetActive(false);
		injection= GameObject.Find("injection");
		injection.SetActive(false);
		fscenebtn= GameObject.Find("fscenebtn");
		fscenebtn.SetActive(false);
		
		// All treatment text sprites start fully transparent, and the chart sequences fade each
		// one in by setting alpha to 1.
		GameObject.Find("coughSyrup").GetComponent<tk2dSprite>().color=new Color(1,1,1,0f);
		GameObject.Find("hammerText").GetComponent<tk2dSprite>().color=new Color(1,1,1,0f);
		GameObject.Find("injectonText").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		GameObject.Find("nailRemoverText").GetComponent<tk2dSprite>().color=new Color(1,1,1,0f);
		GameObject.Find("towelText").GetComponent<tk2dSprite>().color=new Color(1,1,1,0f);
		texts = GameObject.Find("Texts");
		welldone = GameObject.Find("welldone");
		welldone.SetActive(false);
		// texts is assigned above, before this coroutine reaches the point where it deactivates
		// texts.
		StartCoroutine(textPopUp(GameObject.Find("maxtext")));
	}
		
	/// <summary>
	/// Waits 0.5 s, scales obj to 1.5 over 1.5 s, waits 3.5 more seconds, then deactivates obj and
	/// the cached texts group.
	/// </summary>
	IEnumerator textPopUp(GameObject obj){
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(obj, iTween.Hash("x",1.5f,"y",1.5f, "time", 1.5, "easeType", iTween.EaseType.easeInOutElastic));
		yield return new WaitForSeconds(3.5f);
		obj.SetActive(false);
		texts.SetActive(false);
	}
	/// <summary>
	/// Timeline: after 0.5 s, injectionbak moves over 4 s and vacine moves and scales over 5 s.
	/// After 3 more seconds the tool comes back and headInjury is hidden, and the chart sequence
	/// follows.
	/// </summary>
	IEnumerator postInjectionPlacement(){
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(GameObject.Find("injectionbak"), iTween.Hash("x",0.7862101f ,"y",1.640508f, "time", 4f));
		iTween.MoveTo(GameObject.Find("vacine"), iTween.Hash("x",0.7396475f ,"y",1.60454f, "time", 5f));
		iTween.ScaleTo(GameObject.Find("vacine"), iTween.Hash("x",0.8,"y",0.2f, "time", 5f));
		yield return new WaitForSeconds(3f);
		injection.SetActive(false);
		injectionTool.SetActive(true);
		GameObject.Find("headInjury").SetActive(false);
		// binjection is already true from Update, so the chart block below always runs.
		GameManager.Instance.binjection =true;
		//-----text  animation ------
		if(GameManager.Instance.binjection ){
			iTween.MoveTo(GameObject.Find("treatmentChart"), iTween.Hash("x",0,"y",0, "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
			GameObject.Find("injectonText").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			yield return new WaitForSeconds(1f);
			GameObject.Find("hand").GetComponent<tk2dSpriteAnimator>().Play();
			yield return new WaitForSeconds(1.4f);
			iTween.MoveTo(GameObject.Find("treatmentChart"), iTween.Hash("x",7f,"y",0, "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
			yield return new WaitForSeconds(0.8f);
			GameObject.Find("injectonText").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		}
		
		GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId= GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc2_img_expsmiling_03");
		GameObject.Find("maxhappy").GetComponent<AudioSource>().Play();
		// The tool moves to (-1.392107, -3.530243) over 2 s. After 1.5 s the face switches from
		// smiling to crying with the sad sound.
		iTween.MoveTo(injectionTool, iTween.Hash("x",-1.392107f  ,"y",-3.530243f, "time", 2d));
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId= GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc2_img_expcrying_03");
		GameObject.Find("maxsad").GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Buttons are dispatched by index. 3 and 4 slide tool1 and tool2 horizontally to opposite
	/// positions over 0.5 s. 10 hides backScene and fscene, destroys tb, brings finalScene in and
	/// calls showChartboost. 11 loads level 2. Any other value does nothing.
	/// </summary>
	void btnFunction(int i){
		switch(i){
			case  3:
				Debug.Log("3");
				iTween.MoveTo(GameObject.Find("tool1"), iTween.Hash("x", -0.51113987, "time", 0.5, "easeType", iTween.EaseType.linear));
				iTween.MoveTo(GameObject.Find("tool2"), iTween.Hash("x", 6.007062, "time", 0.5, "easeType", iTween.EaseType.linear));
				break;
			case  4:
				iTween.MoveTo(GameObject.Find("tool1"), iTween.Hash("x", -7.13106, "time", 0.5, "easeType", iTween.EaseType.linear));
				iTween.MoveTo(GameObject.Find("tool2"), iTween.Hash("x", -4.01113987, "time", 0.5, "easeType", iTween.EaseType.linear));
				Debug.Log("4");
				break;
			case  10:
				GameObject.Find("backScene").SetActive(false);
				
				GameObject.Find("fscene").SetActive(false);
				Destroy(GameObject.Find("tb"));
				iTween.MoveTo(GameObject.Find("finalScene"), iTween.Hash("x",-0.03533721 ,"y",3.081883, "time", 2d, "easeType", iTween.EaseType.easeInOutElastic));
				GameManager.Instance.loadADObj ();
    			GameManager.Instance.obj.Call ("showChartboost", new object[]{});
				break;
			case 11:
				GameObject.Find("backScene").SetActive(false);
				Application.LoadLevel(2);
				break;
		}
	}
	/// <summary>
	/// btnSound plays for every index, including ones no case matches. 101 sets the sticker dialog
	/// flag and the dialog name Stickers on the manager.
	/// </summary>
	void finalSceneBtnAction(int i){
		GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
		switch(i){
			case 101:
				Debug.Log("stickers");
				GameManager.Instance.isStickerDialogClicked = true;
			    GameManager.Instance.s_DialogObjectName="Stickers";
				break;
			case 102:
				Debug.Log("replay");
				GameManager.Instance.EnableRateUs = true;
				// Passes the strings exitGame and PolarBear, the name of the public exitGame
				// method below and of this class, along with the prompt text.
				GameManager.Instance.obj.Call ("showAlert",new object[]{"exitGame","PolarBear","Are you sure you want to exit ?"});
				break;
			case 103:
				Debug.Log("home");
				GameManager.Instance.EnableRateUs = true;
                // bgsound is destroyed before level 1 loads.
                Destroy(GameObject.Find("bgsound"));
				Application.LoadLevel(1);
 				break;
		}
	}
	
	public void exitGame(string message){
		Debug.Log ("inside the exitGame");
		// Same teardown as case 103, but it loads level 2.
		Destroy(GameObject.Find("bgsound"));
		Application.LoadLevel(2);
	}
	
	void moveOutScene(GameObject obj){
		// Only x is given, so iTween leaves y and z unchanged while it moves linearly over 0.5 s.
		iTween.MoveTo(obj, iTween.Hash("x",-4.442778, "time", 0.5, "easeType", iTween.EaseType.linear));
	}
}
