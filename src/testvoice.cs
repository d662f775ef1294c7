/*
 * Plays a narrated, step-by-step animation for whichever of five scene states
 * changeSence.m_changerSence.state holds. Start waits briefly, then Delay finds the Animator on
 * the "Tracy1" object, fires that scene's trigger, fills the rule texts on Sence.msence and starts
 * the matching audio clip. Each frame Update reads the layer-0 normalizedTime and, inside
 * hard-coded ranges, sets the caption and switches cameras and sign objects owned by Sence.msence
 * and mTrigger.instance on or off. The slider follows animation progress while isplay is true;
 * while it is false, the slider drives both animation and audio through OnSliderValueChange.
 * animatorstop, eventtest and eventtest2 flip isplay, and the latter two also reset _time2, which
 * decides when the slider listener is registered again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Expects an AudioSource on the same GameObject and a scene object named "Tracy1" with an
/// Animator, because Delay looks both up at runtime.
/// </summary>
public class testvoice : MonoBehaviour {
	#region 公有变量
	/// <summary>
	/// Only indexes 0 and 1 are used, and each is switched together with Sence.msence.mCamera of
	/// the same index.
	/// </summary>
	public GameObject[] SelfCamera;//自定义摄像机
	public Material _winMat;
	/// <summary>
	/// txt shows the caption for the current step and is set to string.Empty before the first step
	/// of a scene begins.
	/// </summary>
	public Text txt,txt2;
	/// <summary>
	/// Whatever is assigned in the Inspector is replaced in Delay by the Animator found on
	/// "Tracy1".
	/// </summary>
	public Animator ani;
	/// <summary>
	/// Its value is treated as a 0..1 fraction. It is used both as the animator normalizedTime and
	/// as the fraction of the audio clip length.
	/// </summary>
	public Slider slider;
	/// <summary>
	/// Replaced in Delay by this GameObject's own AudioSource.
	/// </summary>
	public AudioSource music;
	#endregion
	#region 私有变量
	/// <summary>
	/// Refreshed at the top of every active Update so OnSliderValueChange can replay the same state
	/// through its fullPathHash.
	/// </summary>
	private AnimatorStateInfo stateInfo;
	private AnimatorClipInfo[] clipInfo;
	/// <summary>
	/// Needs at least five entries. The mapping is not in scene order: OneStep uses 0, TwoStep 1,
	/// ThreeStep 3, FourStep 2 and fiveStep 4.
	/// </summary>
	public AudioClip[] mclip;//AU对象数组，用于存储加载的音频
	#endregion
	/// <summary>
	/// When true, the animation runs and the slider follows it. When false, Update seeks the
	/// animation and audio to the slider position every frame.
	/// </summary>
	private bool isplay=true;//用于判断动画播放开始播放的值
	/// <summary>
	/// Counts time since the last slider sync. With a 0.005 s threshold the slider is updated on
	/// almost every frame while playing.
	/// </summary>
	private float _time;
	/// <summary>
	/// Gates re-registration of the slider listener once it reaches 500. animatorstop and
	/// eventtest2 set it straight to 500, so the listener is added on the next playing frame.
	/// </summary>
	private float _time2;
	private float ab;
	/// <summary>
	/// isDelay and isupdate both become true only at the end of Delay. Until then Update does
	/// nothing, so it never touches ani or the scene singletons before they are looked up.
	/// </summary>
	private bool isDelay;//延迟更新
	private bool isupdate;//延迟慢放动画
	private FingerControl F_Control;
	/// <summary>
	/// Shows start_end[0] while paused and start_end[1] while playing.
	/// </summary>
	public Image StartandEnd;
	private GameObject Tracy;
	/// <summary>
	/// Filled by ShowAudioTime from music.time. The hour is computed but not shown in the text.
	/// </summary>
	private int currentHour;//当前时
	private int currentMinute;//当前分
	private int currentSecond;//当前秒
	/// <summary>
	/// Filled by musiccliplength from the current clip. Like the current time, only minutes and
	/// seconds reach the display.
	/// </summary>
	private int clipHour;//长度的时
	private int clipMinute;//长度的分
	private int clipSecond;//长度的秒
	public Text  audioTimeText;//音频时间显示文本
	public Sprite[] start_end;//动画播放和暂停按钮图片

	/// <summary>
	/// Defers setup by 0.01 s through Invoke. Update stays idle until Delay has run, because
	/// isupdate is still false.
	/// </summary>
	void Start () {

				Invoke ("Delay", 0.01f);//延时0.01秒执行
	}
	/// <summary>
	/// The cast binds before the division, so the length is truncated to whole seconds first.
	/// Example: 125.7 s gives 125 / 3600 = 0 hours, (int)125.7 / 60 = 2 minutes and (int)(125.7 -
	/// 120) = 5 seconds, shown as 02:05.
	/// </summary>
	void musiccliplength(){
		clipHour = (int)music.clip.length / 3600;
		clipMinute = (int)( music.clip.length - clipHour * 3600) / 60;
		clipSecond = (int)(music.clip.length - clipHour * 3600 - clipMinute * 60);
	}
	/// <summary>
	/// Runs once. Each branch follows the same order: fire the animator trigger, write the title
	/// and rules, assign the clip, call musiccliplength and then Play. musiccliplength reads
	/// music.clip, so it must come after the assignment. The two flags at the end are set whichever
	/// branch ran.
	/// </summary>
	void Delay(){
		ani = GameObject.Find ("Tracy1").GetComponent<Animator> ();//根据改变的参数找到对应控制的动画
		music = GetComponent<AudioSource>();
		// OneStep writes only Rulestxt[0] and [1]. FourStep writes only [0]. Any other Rulestxt
		// entries keep whatever text they already had.
		if (changeSence.m_changerSence.state == changeSence.SenceNumber.OneStep) {
			Tracy = GameObject.Find("Tracy1");
			Tracy.GetComponent<Animator>().SetTrigger("carback");
			Sence.msence.title.text = "倒车入库驾考规则";
			Sence.msence.Rulestxt[0].text = "1.考试过程中，车辆进退途中不得停车。项目完成时间不得超过210秒，否则成绩不合格。";
			Sence.msence.Rulestxt[1].text = "2.考生考试途中不得停车，每次停车扣5分。";
			music.clip = mclip[0];//传递AU片段
			musiccliplength();
			music.Play();//播放
		}else if(changeSence.m_changerSence.state == changeSence.SenceNumber.TwoStep){
			Tracy = GameObject.Find("Tracy1");
			Tracy.GetComponent<Animator>().SetTrigger("carback2");
			Sence.msence.title.text = "侧方停车驾考规则";
			Sence.msence.Rulestxt[0].text = "1.项目完成时间不得超过90秒，否则不合格。";
			Sence.msence.Rulestxt[1].text = "2.考生考试途中不得停车，每次停车扣5分。";
			Sence.msence.Rulestxt[2].text = "3.行驶中车身触碰库位边线，每次扣10分。";
			music.clip = mclip[1];
			musiccliplength();
			music.Play();
		}else if(changeSence.m_changerSence.state == changeSence.SenceNumber.ThreeStep){
			Tracy = GameObject.Find("Tracy1");
			Tracy.GetComponent<Animator>().SetTrigger("carforward");
			Sence.msence.title.text = "坡道定点停车和起步驾考规则";
			Sence.msence.Rulestxt[0].text = "1.车辆不得后溜，停车时需拉手刹，起步时间不得超过30秒，车辆停止后，车身距离路边缘线应在30厘米以内。";
			Sence.msence.Rulestxt[1].text = "2.超过30厘米，未超过50厘米，扣10分；超出50厘米以上，成绩不合格。";
			Sence.msence.Rulestxt[2].text = "3.要求停车后，未拉紧驻车制动器，扣10分。";
			// ThreeStep takes mclip[3] while FourStep below takes mclip[2], so the clip order in
			// the array differs from the scene order.
			music.clip = mclip[3];
			musiccliplength();
			music.Play();
		}else if(changeSence.m_changerSence.state == changeSence.SenceNumber.FourStep){
			Tracy = GameObject.Find("Tracy1");
			Tracy.GetComponent<Animator>().SetTrigger("Curve");
			Sence.msence.title.text = "曲线行驶驾考规则";
			Sence.msence.Rulestxt[0].text = "1.要求行驶时，档位未挂在二挡以上，扣5分。";
			music.clip = mclip[2];
			musiccliplength();
			music.Play();

		}else if(changeSence.m_changerSence.state == changeSence.SenceNumber.fiveStep){
			Tracy = GameObject.Find("Tracy1");
			Tracy.GetComponent<Animator>().SetTrigger("straight");
			Sence.msence.title.text = "直角转弯驾考规则";
			Sence.msence.Rulestxt[0].text = "1.考生考试途中不得停车，每次停车扣5分。";
			Sence.msence.Rulestxt[1].text = "2.直角转弯前应开启转向灯，完成转完后不关闭转向灯，扣10分。";
			Sence.msence.Rulestxt[2].text = "3.开转向灯少于3秒即转向，扣100分，成绩不合格。";
			music.clip = mclip[4];
			musiccliplength();
			music.Play();
		}
		isDelay = true;
		isupdate = true;
	}
	/// <summary>
	/// Each branch below tests normalizedTime against open ranges with strict comparisons. A value
	/// exactly on a boundary, or inside a gap between ranges, matches no branch, and the caption
	/// and objects stay as the last frame left them.
	/// </summary>
	void Update () {
		if (isupdate) {
			// Cached here for OnSliderValueChange, which replays this state at the slider
			// position.
			stateInfo = ani.GetCurrentAnimatorStateInfo (0);
			_time += Time.deltaTime;
			_time2 += Time.deltaTime;
			// Checked before the step logic runs, so the window colour follows the main-camera
			// state left by the previous frame's branch.
			if (mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled) {
				Sence.msence.ChangeWinColor [0].SetActive (false);
				Sence.msence.ChangeWinColor [1].SetActive (true);
			} else {
				Sence.msence.ChangeWinColor [0].SetActive (true);
				Sence.msence.ChangeWinColor [1].SetActive (false);
			}
			ShowAudioTime();
			// Example: at normalizedTime 0.22 the second range (0.1455 to 0.2531) matches. Step
			// one's text is shown, and sign[8] is also turned on because 0.22 lies inside 0.2151
			// to 0.2531.
			if (changeSence.m_changerSence.state == changeSence.SenceNumber.OneStep) {
				if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.1455f){
					txt.text = string.Empty;
			
					SelfCamera[0].gameObject.SetActive(false);
					Sence.msence.mCamera [0].gameObject.SetActive (false);
					SelfCamera[1].gameObject.SetActive(false);
					Sence.msence.mCamera [1].gameObject.SetActive (false);
					Sence.msence.sign[8].gameObject.SetActive(false);
					mTrigger.instance.D_sign[0].gameObject.SetActive(false);
					mTrigger.instance.D_sign[2].gameObject.SetActive(false);
					mTrigger.instance.D_sign[3].gameObject.SetActive(false);
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.1455f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.2531f){
					txt.text="步骤一：挂一档，低速进入考试区，至考试起始点，当肩线与黄色虚线重合时，停车。车身距七米线1.2-1.5米。";
					Sence.msence.mCamera [2].gameObject.SetActive (false);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = true;
					mTrigger.instance.D_sign[0].gameObject.SetActive(false);
					mTrigger.instance.D_sign[2].gameObject.SetActive(false);
					mTrigger.instance.D_sign[3].gameObject.SetActive(false);
					SelfCamera[1].gameObject.SetActive(false);
					Sence.msence.mCamera [1].gameObject.SetActive (false);
					SelfCamera[0].gameObject.SetActive(false);
					Sence.msence.mCamera [0].gameObject.SetActive (false);
					// sign[8] appears only in the last part of step one, from 0.2151 up to where
					// step two starts.
					if (ani.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.2151f & ani.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.2531f) {
						Sence.msence.sign [8].gameObject.SetActive (true);
					} else {
						Sence.msence.sign [8].gameObject.SetActive (false);
					}
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.2531f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.3227f){
					txt.text = "步骤二：挂倒档，当左后视镜刚好盖过黄色虚线时，方向盘迅速向右打满。";
					Sence.msence.mCamera [2].gameObject.SetActive (true);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = false;
					Sence.msence.sign[8].gameObject.SetActive(false);
					// D_sign[2] and [3] flash only in the short window from 0.2911 to 0.3038.
					if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.2911f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.3038f){
						mTrigger.instance.D_sign[2].gameObject.SetActive(true);
						mTrigger.instance.D_sign[3].gameObject.SetActive(true);
					}else{
						mTrigger.instance.D_sign[2].gameObject.SetActive(false);
						mTrigger.instance.D_sign[3].gameObject.SetActive(false);
					}

				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.3227f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.443f){
					txt.text = "步骤三：看右后视镜中，车身与库区右前角线距离，做调整轮入库，当大于30厘米时，向右打轮，小于30厘米时，向左打轮。";
					mTrigger.instance.D_sign[0].gameObject.SetActive(false);
					mTrigger.instance.D_sign[2].gameObject.SetActive(false);
					mTrigger.instance.D_sign[3].gameObject.SetActive(false);
					Sence.msence.mCamera [2].gameObject.SetActive (false);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = true;
					SelfCamera[1].gameObject.SetActive(true);
					Sence.msence.mCamera [1].gameObject.SetActive (true);
					SelfCamera[0].gameObject.SetActive(false);
					Sence.msence.mCamera [0].gameObject.SetActive (false);
					Sence.msence.sign[8].gameObject.SetActive(false);
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.443f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.5696f){
					txt.text = "步骤四：当车身与库区线平行时，迅速将方向盘向左回正，看左后视镜刚好盖过库区左前方横线，停车。";
					mTrigger.instance.D_sign[1].gameObject.SetActive(false);
					Sence.msence.sign[8].gameObject.SetActive(false);
					mTrigger.instance.D_sign[0].gameObject.SetActive(false);
					// sign[11] shows from 0.4683 to 0.5063. After 0.5063 the view switches from
					// the main camera to mCamera[2], and the side cameras are turned off.
					if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.4683f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.5063f){
						Sence.msence.sign[11].gameObject.SetActive(true);
					}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.5063f){

						Sence.msence.mCamera [2].gameObject.SetActive (true);
						mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = false;
						SelfCamera[1].gameObject.SetActive(false);
						Sence.msence.mCamera [1].gameObject.SetActive (false);
						Sence.msence.sign[11].gameObject.SetActive(false);
					}else{
						Sence.msence.sign[11].gameObject.SetActive(false);
					}
					// This check is separate from the sign[11] chain, so both can take effect in
					// the same frame.
					if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.5506f){
						mTrigger.instance.D_sign[2].gameObject.SetActive(true);
						mTrigger.instance.D_sign[3].gameObject.SetActive(true);
					}else{
						mTrigger.instance.D_sign[2].gameObject.SetActive(false);
						mTrigger.instance.D_sign[3].gameObject.SetActive(false);
					}

				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.5696f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.6645f){
					txt.text = "步骤一：挂一档出库，车头与七米线重合时，向左打满，至考试起始点，车头盖过七米线，停车。";
					Sence.msence.sign[8].gameObject.SetActive(false);
					mTrigger.instance.D_sign[0].gameObject.SetActive(false);
					mTrigger.instance.D_sign[2].gameObject.SetActive(false);
					mTrigger.instance.D_sign[3].gameObject.SetActive(false);
					// D_sign[1] shows from 0.6012 to 0.614. After 0.6329 the view goes back to the
					// main camera.
					if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.6012f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.614f){
						mTrigger.instance.D_sign[1].gameObject.SetActive(true);
					}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.6329f){
						Sence.msence.mCamera [2].gameObject.SetActive (false);
						mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = true;
						mTrigger.instance.D_sign[1].gameObject.SetActive(false);
					}else{
						mTrigger.instance.D_sign[1].gameObject.SetActive(false);
					}
					// Overlaps the chain above. At 0.61, for example, D_sign[1] is shown and this
					// block also switches to mCamera[2]. From 0.6329 on, only the chain above
					// applies.
					if (ani.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.6012f & ani.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.6329) {
						Sence.msence.mCamera [2].gameObject.SetActive (true);
						mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = false;
					}
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.708f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.8267f){
					txt.text = "步骤二：挂倒档，低速行驶，看左后视镜中，车身与库区左前角距离，做调整轮入库，当大于30厘米时，向左打轮，小于30厘米时，向右打轮。";
					mTrigger.instance.D_sign[0].gameObject.SetActive(false);
					mTrigger.instance.D_sign[2].gameObject.SetActive(false);
					mTrigger.instance.D_sign[3].gameObject.SetActive(false);
					SelfCamera[1].gameObject.SetActive(false);
					Sence.msence.mCamera [1].gameObject.SetActive (false);
					Sence.msence.sign[8].gameObject.SetActive(false);
					SelfCamera[0].gameObject.SetActive(true);
					Sence.msence.mCamera [0].gameObject.SetActive (true);
					mTrigger.instance.D_sign[1].gameObject.SetActive(false);
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.8267f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.9356f){
					txt.text = "步骤三：当车身与库曲线平行时，迅速将方向盘向右回正，看左后视镜刚好盖过库区左前方横线，停车。";
					mTrigger.instance.D_sign[0].gameObject.SetActive(false);
					mTrigger.instance.D_sign[1].gameObject.SetActive(false);
					SelfCamera[1].gameObject.SetActive(false);
					Sence.msence.mCamera [1].gameObject.SetActive (false);
					Sence.msence.sign[8].gameObject.SetActive(false);
					// Past 0.8712 the view switches to mCamera[2] and SelfCamera[0] turns off.
					// Before that, the left side camera from the previous step stays on.
					if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.8712f){
						Sence.msence.mCamera [2].gameObject.SetActive (true);
						mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = false;
						SelfCamera[0].gameObject.SetActive(false);
						Sence.msence.mCamera [0].gameObject.SetActive (false);
					}
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.9356f){
					txt.text = "步骤四：右出库，参考左出库方式，驶出考试区域，倒车入库项目完成。";
					Sence.msence.sign[8].gameObject.SetActive(false);
					mTrigger.instance.D_sign[0].gameObject.SetActive(false);
					mTrigger.instance.D_sign[1].gameObject.SetActive(false);
					SelfCamera[1].gameObject.SetActive(false);
					Sence.msence.mCamera [1].gameObject.SetActive (false);
					SelfCamera[0].gameObject.SetActive(false);
					Sence.msence.mCamera [0].gameObject.SetActive (false);
				}
			} else if (changeSence.m_changerSence.state == changeSence.SenceNumber.TwoStep) {

				// TwoStep uses the C_sign set from mTrigger.instance and several Sence.msence.sign
				// entries. Each range hides the ones that belong to other steps.
				if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.2056f){
					txt.text = string.Empty;
					Sence.msence.sign[0].gameObject.SetActive(false);
					Sence.msence.sign[1].gameObject.SetActive(false);
					Sence.msence.sign[4].gameObject.SetActive(false);
					Sence.msence.sign[10].gameObject.SetActive(false);
					Sence.msence.mCamera [1].gameObject.SetActive (false);
					SelfCamera[1].gameObject.SetActive(false);
					Sence.msence.mCamera [0].gameObject.SetActive (false);
					SelfCamera[0].gameObject.SetActive(false);
					mTrigger.instance.C_sign[1].gameObject.SetActive(false);
					mTrigger.instance.C_sign[2].gameObject.SetActive(false);
					mTrigger.instance.C_sign[3].gameObject.SetActive(false);
					mTrigger.instance.C_sign[4].gameObject.SetActive(false);
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.2056f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.3458f){
					txt.text = "步骤一：挂一档，低速进入考试区域，右侧距离边缘线30-50厘米，当车尾与库区左前角1-1.5m时停车。";
					Sence.msence.mCamera [1].gameObject.SetActive (false);
					SelfCamera[1].gameObject.SetActive (false);
					Sence.msence.mCamera [2].gameObject.SetActive (false);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = true;
					mTrigger.instance.C_sign [0].gameObject.SetActive (false);
					Sence.msence.sign[2].gameObject.SetActive(false);
					mTrigger.instance.C_sign[1].gameObject.SetActive(false);
					mTrigger.instance.C_sign[2].gameObject.SetActive(false);
					mTrigger.instance.C_sign[3].gameObject.SetActive(false);
					mTrigger.instance.C_sign[4].gameObject.SetActive(false);
					// sign[0] and [1] mark the stopping point only in the final part of step one,
					// from 0.3177 to 0.3458.
					if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.3177f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.3458f){
						Sence.msence.sign[0].gameObject.SetActive(true);
						Sence.msence.sign[1].gameObject.SetActive(true);
					}else{
						Sence.msence.sign[0].gameObject.SetActive(false);
						Sence.msence.sign[1].gameObject.SetActive(false);
					}
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.3458f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.458f){
					txt.text = "步骤二：挂倒档，看右后视镜，当库区左前角线消失时，方向盘向右打满。";
					Sence.msence.mCamera [1].gameObject.SetActive (true);
					SelfCamera[1].gameObject.SetActive (true);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = true;
					Sence.msence.mCamera [0].gameObject.SetActive (false);
					SelfCamera[0].gameObject.SetActive (false);
					Sence.msence.mCamera [2].gameObject.SetActive (false);
					Sence.msence.sign [0].gameObject.SetActive (false);
					Sence.msence.sign [1].gameObject.SetActive (false);
					Sence.msence.sign [2].gameObject.SetActive (false);
					Sence.msence.sign[4].gameObject.SetActive(false);
					Sence.msence.sign[10].gameObject.SetActive(false);
					mTrigger.instance.C_sign[1].gameObject.SetActive(false);
					mTrigger.instance.C_sign[2].gameObject.SetActive(false);
					mTrigger.instance.C_sign[3].gameObject.SetActive(false);
					mTrigger.instance.C_sign[4].gameObject.SetActive(false);
					// C_sign[0] stays visible for all of step two and is hidden by every other
					// range.
					mTrigger.instance.C_sign[0].gameObject.SetActive(true);
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.458f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.6168f){
					txt.text = "步骤三：看左后视镜，当车边条刚接触黄色虚线时，向左回轮1.5圈，即回正车轮，当轮胎接触黄色虚线，方向盘向左打满。";
					Sence.msence.mCamera [0].gameObject.SetActive (true);
					SelfCamera[0].gameObject.SetActive (true);
					Sence.msence.mCamera [1].gameObject.SetActive (false);
					SelfCamera[1].gameObject.SetActive (false);
					Sence.msence.mCamera [2].gameObject.SetActive (false);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = true;
					mTrigger.instance.C_sign [0].gameObject.SetActive (false);
					Sence.msence.sign [0].gameObject.SetActive (false);
					Sence.msence.sign [1].gameObject.SetActive (false);
					Sence.msence.sign [2].gameObject.SetActive (false);
					mTrigger.instance.C_sign[1].gameObject.SetActive(false);
					mTrigger.instance.C_sign[2].gameObject.SetActive(false);
					mTrigger.instance.C_sign[3].gameObject.SetActive(false);
					mTrigger.instance.C_sign[4].gameObject.SetActive(false);
					// sign[4] and [10] flash only from 0.514 to 0.5233.
					if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.514f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.5233f){
						Sence.msence.sign[4].gameObject.SetActive(true);
						Sence.msence.sign[10].gameObject.SetActive(true);
					}else{
						Sence.msence.sign[4].gameObject.SetActive(false);
						Sence.msence.sign[10].gameObject.SetActive(false);
					}
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.6168f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.785f){
					txt.text = "步骤四：看左后视镜车边条与黄线平行，车正停车，拉手刹，回空档，此时车身已完全入库。";
					Sence.msence.mCamera [0].gameObject.SetActive (true);
					SelfCamera[0].gameObject.SetActive (true);
					Sence.msence.mCamera [1].gameObject.SetActive (false);
					SelfCamera[1].gameObject.SetActive (false);
					Sence.msence.mCamera [2].gameObject.SetActive (false);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = true;
					mTrigger.instance.C_sign [0].gameObject.SetActive (false);
					Sence.msence.sign [0].gameObject.SetActive (false);
					Sence.msence.sign [1].gameObject.SetActive (false);
					Sence.msence.sign [2].gameObject.SetActive (false);
					Sence.msence.sign[4].gameObject.SetActive(false);
					Sence.msence.sign[10].gameObject.SetActive(false);
					mTrigger.instance.C_sign[1].gameObject.SetActive(false);
					mTrigger.instance.C_sign[2].gameObject.SetActive(false);
					mTrigger.instance.C_sign[3].gameObject.SetActive(false);
					mTrigger.instance.C_sign[4].gameObject.SetActive(false);
					// sign[2] shows from 0.6729 to 0.729.
					if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.6729f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.729f){
						Sence.msence.sign[2].gameObject.SetActive(true);
					}else{
						Sence.msence.sign[2].gameObject.SetActive(false);
					}
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.729f){
					txt.text = "步骤五：出库，挂一档，打开左转向灯，看前方引擎盖接触路边缘线，向右回半圈，当前方引擎盖中心点，与路边缘线呈交叉型，回正方向盘，侧方停车项目完成。";
					Sence.msence.mCamera [0].gameObject.SetActive (false);
					SelfCamera[0].gameObject.SetActive (false);
					Sence.msence.mCamera [1].gameObject.SetActive (false);
					SelfCamera[1].gameObject.SetActive (false);
					Sence.msence.mCamera [2].gameObject.SetActive (true);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = false;
					mTrigger.instance.C_sign [0].gameObject.SetActive (false);
					Sence.msence.sign [0].gameObject.SetActive (false);
					Sence.msence.sign [1].gameObject.SetActive (false);
					Sence.msence.sign [2].gameObject.SetActive (false);
					Sence.msence.sign[4].gameObject.SetActive(false);
					Sence.msence.sign[10].gameObject.SetActive(false);
					// Two separate windows exist: C_sign[1] and [2] show from 0.8691 to 0.8878,
					// and C_sign[3] and [4] from 0.93 to 0.9486. Outside both windows all four are
					// hidden.
					if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.8691 & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.8878){
						mTrigger.instance.C_sign[1].gameObject.SetActive(true);
						mTrigger.instance.C_sign[2].gameObject.SetActive(true);
					}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.93f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.9486f){
						mTrigger.instance.C_sign[3].gameObject.SetActive(true);
						mTrigger.instance.C_sign[4].gameObject.SetActive(true);
					}else{
						mTrigger.instance.C_sign[1].gameObject.SetActive(false);
						mTrigger.instance.C_sign[2].gameObject.SetActive(false);
						mTrigger.instance.C_sign[3].gameObject.SetActive(false);
						mTrigger.instance.C_sign[4].gameObject.SetActive(false);
					}
				}
		
			} else if (changeSence.m_changerSence.state == changeSence.SenceNumber.ThreeStep) {
				// ThreeStep uses the X_sign set and sign[5]. X_sign[0..3] are hidden in every
				// range except where a step shows them.
				if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.3465f){
					txt.text = string.Empty;
					mTrigger.instance.X_sign[0].gameObject.SetActive(false);
					mTrigger.instance.X_sign[3].gameObject.SetActive(false);
					mTrigger.instance.X_sign[1].gameObject.SetActive(false);
					mTrigger.instance.X_sign[2].gameObject.SetActive(false);
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.3465f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.4257f){
					txt.text = "步骤一：挂一档，松手刹，打开左转向灯，低速驶入考区。";
					mTrigger.instance.X_sign[0].gameObject.SetActive(false);
					mTrigger.instance.X_sign[3].gameObject.SetActive(false);
					mTrigger.instance.X_sign[1].gameObject.SetActive(false);
					mTrigger.instance.X_sign[2].gameObject.SetActive(false);
					Sence.msence.sign[5].gameObject.SetActive(false);
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.4257f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.495f){
					txt.text = "步骤二：双脚备离合，备刹车，准备停车。";
					mTrigger.instance.X_sign[0].gameObject.SetActive(false);
					mTrigger.instance.X_sign[3].gameObject.SetActive(false);
					mTrigger.instance.X_sign[1].gameObject.SetActive(false);
					mTrigger.instance.X_sign[2].gameObject.SetActive(false);
					Sence.msence.mCamera [2].gameObject.SetActive (false);
					Sence.msence.sign [5].gameObject.SetActive (false);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = true;
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.495f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.6336f){
					txt.text = "步骤三：方向盘对准路中心线，调整与边线内侧距离，10厘米到30厘米，找正直行。";
					mTrigger.instance.X_sign[0].gameObject.SetActive(false);
					mTrigger.instance.X_sign[3].gameObject.SetActive(false);
					// X_sign[1] and [2] stay shown for all of step three.
					mTrigger.instance.X_sign[1].gameObject.SetActive(true);
					mTrigger.instance.X_sign[2].gameObject.SetActive(true);
					Sence.msence.mCamera [2].gameObject.SetActive (true);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = false;
					mTrigger.instance.X_sign [0].gameObject.SetActive (false);
					// From 0.5445 on, this block runs after the lines above in the same frame.
					// mCamera[2] is turned on and then off again, so the final state is the main
					// camera with sign[5] shown.
					if (ani.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.5445f) {
						Sence.msence.mCamera [2].gameObject.SetActive (false);
						Sence.msence.sign[5].gameObject.SetActive(true);
						mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = true;
					}
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.6336f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.792f){
					txt.text = "步骤四：当后视镜刚好接触第二条库区标线时，踩离合，踩刹车，回空档，拉手刹。";
					Sence.msence.sign[5].gameObject.SetActive(false);
					Sence.msence.mCamera [2].gameObject.SetActive (true);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = false;
					mTrigger.instance.X_sign[1].gameObject.SetActive(false);
					mTrigger.instance.X_sign[2].gameObject.SetActive(false);
					// X_sign[0] and [3] show only from 0.6732 to 0.7326, inside step four.
					if (ani.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.6732f & ani.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.7326f) {
						mTrigger.instance.X_sign [0].gameObject.SetActive (true);
						mTrigger.instance.X_sign [3].gameObject.SetActive (true);
					} else {
						mTrigger.instance.X_sign [0].gameObject.SetActive (false);
						mTrigger.instance.X_sign [3].gameObject.SetActive (false);
					}

				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.792f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.8712f){
					// The newline puts a heading above the first step of the second part of this
					// scene.
					txt.text = "坡道起步操作步骤\n步骤一：打开左转向灯，挂一档，放手刹。";
					Sence.msence.mCamera [2].gameObject.SetActive (false);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = true;
					mTrigger.instance.X_sign[0].gameObject.SetActive(false);
					mTrigger.instance.X_sign[3].gameObject.SetActive(false);
					mTrigger.instance.X_sign[1].gameObject.SetActive(false);
					mTrigger.instance.X_sign[2].gameObject.SetActive(false);
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.8712f){
					txt.text = "步骤二：慢慢松离合，当车身明显抖动或车头明显上翘时，刹车全部松完，坡道定点起步完成。";
					Sence.msence.mCamera [2].gameObject.SetActive (false);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = true;
					mTrigger.instance.X_sign[0].gameObject.SetActive(false);
					mTrigger.instance.X_sign[3].gameObject.SetActive(false);
					mTrigger.instance.X_sign[1].gameObject.SetActive(false);
					mTrigger.instance.X_sign[2].gameObject.SetActive(false);
				}
			} else if (changeSence.m_changerSence.state == changeSence.SenceNumber.FourStep) {
				// The range 0.151 to 0.208 has no branch, so the empty caption stays there. Q_sign
				// objects are not hidden in this first range.
				if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.151f){
					txt.text = string.Empty;
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.208f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.283f){
					txt.text = "步骤一：低速驶入考试区域。";
					mTrigger.instance.Q_sign[0].gameObject.SetActive(false);
					mTrigger.instance.Q_sign[1].gameObject.SetActive(false);
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.283f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.51f){
					txt.text = "步骤二：通过车边条控制与左边缘线距离，使车边条保持在黄线内侧行驶。";
					mTrigger.instance.Q_sign[0].gameObject.SetActive(false);
					mTrigger.instance.Q_sign[1].gameObject.SetActive(false);
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.51f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.66f){
					txt.text = "步骤三：使左前角对路中心线行驶。";
					mTrigger.instance.Q_sign[1].gameObject.SetActive(false);
					// Q_sign[0] shows only from 0.566 to 0.632.
					if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.566f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.632f){
						mTrigger.instance.Q_sign[0].gameObject.SetActive(true);
					}else{
						mTrigger.instance.Q_sign[0].gameObject.SetActive(false);
					}
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.66f){
					txt.text = "步骤四：右转时，车辆向左靠。使右前角对路中心线行驶，控制行驶和打轮速度。";
					mTrigger.instance.Q_sign[0].gameObject.SetActive(false);
					// Q_sign[1] shows only from 0.7924 to 0.8301.
					if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.7924f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.8301f){
						mTrigger.instance.Q_sign[1].gameObject.SetActive(true);
					}else{
						mTrigger.instance.Q_sign[1].gameObject.SetActive(false);
					}
				}
			} else if (changeSence.m_changerSence.state == changeSence.SenceNumber.fiveStep) {
				if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.353f){
					txt.text = string.Empty;
					Sence.msence.mCamera [2].gameObject.SetActive (false);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = true;
					mTrigger.instance.Z_sign[1].gameObject.SetActive(false);
					mTrigger.instance.Z_sign[0].gameObject.SetActive(false);
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.353f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.559f){
					txt.text = "步骤一：挂一档，低速进入考试区，打开左转向灯，超过3秒，控制车辆与右边缘线距离30厘米。";
					Sence.msence.mCamera [2].gameObject.SetActive (false);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = true;
					mTrigger.instance.Z_sign[1].gameObject.SetActive(false);
					mTrigger.instance.Z_sign[0].gameObject.SetActive(false);
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.559f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.6911f){
					txt.text = "步骤二：当前机盖与前方内黄线重合时，方向盘向左打满";
					Sence.msence.mCamera [2].gameObject.SetActive (true);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = false;
					mTrigger.instance.Z_sign[0].gameObject.SetActive(false);
					// Z_sign[0] is hidden just above and shown again here, so from 0.647 to 0.6911
					// both Z_sign objects end the frame visible.
					if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.647f ){
						mTrigger.instance.Z_sign[0].gameObject.SetActive(true);
						mTrigger.instance.Z_sign[1].gameObject.SetActive(true);
					}else{
						mTrigger.instance.Z_sign[1].gameObject.SetActive(false);
					}
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.6911f & ani.GetCurrentAnimatorStateInfo(0).normalizedTime<0.839f){
					// The range 0.839 to 0.868 has no branch, so this caption and view carry on
					// until 0.868.
					txt.text = "车轮与直角线距离20厘米为宜。";
					mTrigger.instance.Z_sign[0].gameObject.SetActive(false);
					mTrigger.instance.Z_sign[1].gameObject.SetActive(false);
					Sence.msence.mCamera [2].gameObject.SetActive (false);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = true;
				}else if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime>0.868f){
					txt.text = "步骤三：车正后，回轮，驶出考试区域，直角转弯考试项目完成。";
					Sence.msence.mCamera [2].gameObject.SetActive (false);
					mTrigger.instance.Main [0].gameObject.GetComponent<Camera> ().enabled = true;
					mTrigger.instance.Z_sign[0].gameObject.SetActive(false);
					mTrigger.instance.Z_sign[1].gameObject.SetActive(false);
				}
			} 
			// While paused, this calls OnSliderValueChange with the slider value every frame, so
			// dragging the slider seeks the animation and audio. Disabling the AudioSource then
			// keeps it silent until play resumes.
			if (isDelay) {//进入页面自动播放引发的BUG
				if (isplay == false) {
					OnSliderValueChange (slider.value);
					GetComponent<AudioSource> ().enabled = false;
				} else {
					// Writing slider.value triggers onValueChanged only when the value changes and
					// a listener is registered. On a resume frame the write happens before the
					// listener is added. On a later frame, a changed value calls
					// OnSliderValueChange once, which seeks the audio to the animation's position
					// and removes the listener again.
					if (_time >= 0.005f) {
						GetComponent<AudioSource> ().enabled = true;
						slider.value = ani.GetCurrentAnimatorStateInfo(0).normalizedTime;
						_time = 0;
					}
					// Reached after 500 s of accumulated play, or right after animatorstop or
					// eventtest2 sets _time2 to 500.
					if (_time2 >= 500) {
						slider.onValueChanged.AddListener (OnSliderValueChange);
						_time2 = 0;
					}
				}

			}
		}
	   }
	/// <summary>
	/// Maps the slider fraction to seconds, for example 0.5 × 120 s = 60 s, and starts playback
	/// only if it is stopped.
	/// </summary>
	void SetAudioTimeValueChange(){
		music.time = slider.value * music.clip.length;
		if (!music.isPlaying) {
			music.Play();
		}
	}
	/// <summary>
	/// Example: music.time 75.4 gives 0 hours, (int)75.4 / 60 = 1 minute and (int)(75.4 - 60) = 15
	/// seconds, so the text reads 01:15/ followed by the clip length.
	/// </summary>
	void ShowAudioTime(){
		currentHour = (int)music.time / 3600;
		currentMinute = (int)(music.time - currentHour*3600) / 60;
		currentSecond = (int)(music.time - currentHour * 3600 - currentMinute * 60);
		audioTimeText.text = string.Format("{0:D2}:{1:D2}/{2:D2}:{3:D2}",currentMinute,currentSecond,clipMinute,clipSecond);
	}
	/// <summary>
	/// Is called directly by Update every paused frame, and by the slider event once after a
	/// resume. Removing the listeners first means a later write to slider.value does not call back
	/// into this method. The audio position is computed from slider.value, not from the parameter.
	/// </summary>
	public void OnSliderValueChange(float value){
		/*
		 * value滑动值
		 * stateInfo.fullPathHash动画状态信息完整的路径计算机检索
		 * 
		 */
		slider.onValueChanged.RemoveAllListeners ();//移除所有监听事件，防止动画冲突
		ani.Play (stateInfo.fullPathHash, 0, value);//在动画状态下，通过播放指定状态名或状态名称，动画来源。实时传入值value，用于匹配时间

		// Example: slider.value 0.25 with a 120 s clip sets music.time to 30 s. The check below
		// restarts playback only while that time is within [0, length).
		float length = music.clip.length;//这里取的时间的长度，用于匹配的动画时间
		music.time = slider.value * length;//这里相乘是时间的长度的值。length*value的当前值
		if (music.time >= 0 & music.time < length) {
			//播放音频
			music.Play ();
		}

	}
	/// <summary>
	/// The play/pause toggle. Resuming sets _time2 to 500 so the next playing frame adds the slider
	/// listener back, which lets the audio re-sync to the animation.
	/// </summary>
	public void animatorstop(){
		if (isplay) {//判断状态是播放功能 触发按钮时改变状态
			isplay = false;    
			StartandEnd.sprite = start_end [0];
		} else if (!isplay) {//判断状态是暂故暂停不现实的状态，触发按钮时改变状态
			_time2 = 500;
			isplay = true;
			StartandEnd.sprite = start_end [1];
		}
	}
	/// <summary>
	/// Pauses in the same way as animatorstop, but does not toggle. It only forces the paused state
	/// and its sprite.
	/// </summary>
	public void eventtest(){//每一个阶段 动画播放的切换点 暂停动画功能
		StartandEnd.sprite = start_end [0];
		isplay = false;
	}
	/// <summary>
	/// Resumes through the Continueplay coroutine, so isplay turns true only after about 0.01 s.
	/// Until then Update keeps seeking from the slider. The string passed to StartCoroutine must
	/// match the coroutine's name.
	/// </summary>
	public void eventtest2(){//每一个阶段动画播放的切换点 播放动画功能
		StartandEnd.sprite = start_end[1];
		_time2 = 500;
		StartCoroutine ("Continueplay");
	}
	IEnumerator Continueplay(){
		yield return new WaitForSeconds(0.01f);
		isplay = true;
				
	}
}
