/*
 * Drives an upgrade shop panel. On Awake it greys out and disables every blue tier button except
 * the one at ScoreManager.pointerTouchRate, and it locks or unlocks the orange buttons according
 * to ScoreManager.enableHeartShop. Pink and orange button handlers pass their index to the
 * ScoreManager instance. Blue handlers also raise the static ScoreManager.likePerTouch through
 * AddUpgradeLv and AddLikePerTouch, and unlock the next blue tier once a level threshold is
 * reached. After each change of likePerTouch, CheckScaleHandTouch picks a scale band for the hand
 * object's TweenScale.
 */
using UnityEngine;

public class controlIncome : MonoBehaviour {

	/// <summary>
	/// Instance used for purchase checks and the like balance; the shared touch state
	/// (pointerTouchRate, likePerTouch, enableHeartShop) is read from ScoreManager's static members
	/// instead.
	/// </summary>
	public ScoreManager checkScoreManage;
	/// <summary>
	/// One button per blue tier, indexed like the Up_itemBlue_N handlers; Awake and SwapDisable
	/// keep only the current tier's button enabled and white.
	/// </summary>
	public UIButton[] btn_BlueToggle;
	public UIButton[] btn_OrangeToggle;
	/// <summary>
	/// Must carry a TweenScale component, whose from/to vectors TweenScaleTo rewrites.
	/// </summary>
	public GameObject handTouch;

	public UIButton btnToggleHeartShop;
	public GameObject iconHeart_Collect;
	/// <summary>
	/// Must carry a Bucket component, which is enabled once the heart shop is unlocked.
	/// </summary>
	public GameObject notificationObject;

	void Awake () 
	{
		// Example: with pointerTouchRate 2, only btn_BlueToggle[2] stays clickable, and indices 0,
		// 1 and 3 onward are greyed and disabled. A rate outside the array's range leaves every
		// blue button disabled.
		int rate = ScoreManager.pointerTouchRate;

		for(int i=0;i<btn_BlueToggle.Length;i++)
		{
			if(i == rate)
			{
				btn_BlueToggle[i].GetComponent<UIButton>().enabled = true;
				btn_BlueToggle[i].defaultColor = Color.white;
			}
			else
			{
				btn_BlueToggle[i].defaultColor = Color.gray;
				btn_BlueToggle[i].GetComponent<UIButton>().enabled = false;
			}
		}

		// While the heart shop is locked, every orange button is blocked. Once it is unlocked, the
		// orange buttons keep their scene state and only the unlock button is greyed; this matches
		// what EnableHeartShop leaves behind at purchase time.
		if(ScoreManager.enableHeartShop == false)
		{
			for(int i=0;i<btn_OrangeToggle.Length;i++)
			{
				btn_OrangeToggle[i].defaultColor = Color.gray;
				btn_OrangeToggle[i].GetComponent<UIButton>().enabled = false;
			}
		}
		else 
		{
			btnToggleHeartShop.GetComponent<UIButton>().enabled = false;
			btnToggleHeartShop.defaultColor = Color.gray;
			iconHeart_Collect.SetActive(true);
			notificationObject.GetComponent<Bucket>().enabled = true;
		}
		// Applies the hand scale for whatever likePerTouch value ScoreManager already holds when
		// this object wakes.
		CheckScaleHandTouch();	
	}

	/// <summary>
	/// Pink and orange handlers only pass their fixed index on. Any affordability check and cost
	/// deduction happen inside ScoreManager, and nothing it returns is used here.
	/// </summary>
	public void Up_itemPink_0()
	{
		checkScoreManage.CanBuy_itemPink(0);
	}
	
	public void Up_itemPink_1()
	{
		checkScoreManage.CanBuy_itemPink(1);
	}
	
	public void Up_itemPink_2()
	{
		checkScoreManage.CanBuy_itemPink(2);
	}
	
	public void Up_itemPink_3()
	{
		checkScoreManage.CanBuy_itemPink(3);
	}

	public void Up_itemPink_4()
	{
		checkScoreManage.CanBuy_itemPink(4);
	}
	
	public void Up_itemPink_5()
	{
		checkScoreManage.CanBuy_itemPink(5);
	}
	
	public void Up_itemPink_6()
	{
		checkScoreManage.CanBuy_itemPink(6);
	}
	
	public void Up_itemPink_7()
	{
		checkScoreManage.CanBuy_itemPink(7);
	}
	
	public void Up_itemPink_8()
	{
		checkScoreManage.CanBuy_itemPink(8);
	}
	
	public void Up_itemPink_9()
	{
		checkScoreManage.CanBuy_itemPink(9);
	}


	public void Up_itemPink_10()
	{
		checkScoreManage.CanBuy_itemPink(10);
	}
	
	public void Up_itemPink_11()
	{
		checkScoreManage.CanBuy_itemPink(11);
	}
	
	public void Up_itemPink_12()
	{
		checkScoreManage.CanBuy_itemPink(12);
	}
	
	public void Up_itemPink_13()
	{
		checkScoreManage.CanBuy_itemPink(13);
	}

	public void Up_itemPink_14()
	{
		checkScoreManage.CanBuy_itemPink(14);
	}
	
	public void Up_itemPink_15()
	{
		checkScoreManage.CanBuy_itemPink(15);
	}
	
	public void Up_itemPink_16()
	{
		checkScoreManage.CanBuy_itemPink(16);
	}
	
	public void Up_itemPink_17()
	{
		checkScoreManage.CanBuy_itemPink(17);
	}
	
	public void Up_itemPink_18()
	{
		checkScoreManage.CanBuy_itemPink(18);
	}
	
	public void Up_itemPink_19()
	{
		checkScoreManage.CanBuy_itemPink(19);
	}

	/// <summary>
	/// One-time unlock costing 50 likes. With 120 likes, result is 70, so the flag is set, 50 is
	/// deducted and the orange buttons become active. With 30 likes, result is -20 and nothing
	/// changes. Afterwards the unlock button is disabled, so the purchase cannot repeat from this
	/// panel.
	/// </summary>
	public void EnableHeartShop()
	{
		double cost = 50;
		double myLike = checkScoreManage.GetLike();

		double result = myLike - cost;
		if(result >= 0)
		{
			ScoreManager.enableHeartShop = true;
			checkScoreManage.DecreaseLike(cost);
			btnToggleHeartShop.GetComponent<UIButton>().enabled = false;
			notificationObject.GetComponent<Bucket>().enabled = true;
			btnToggleHeartShop.defaultColor = Color.gray;

			for(int i=0;i<btn_OrangeToggle.Length;i++)
			{
				btn_OrangeToggle[i].GetComponent<UIButton>().enabled = true;
				btn_OrangeToggle[i].defaultColor = Color.white;
			}
			iconHeart_Collect.SetActive(true);
		}
		
	}

	/// <summary>
	/// Indices 0 to 17 map directly onto CanBuy_itemOrange.
	/// </summary>
	public void Up_itemOrange_0()
	{
		checkScoreManage.CanBuy_itemOrange(0);
	}
	
	public void Up_itemOrange_1()
	{
		checkScoreManage.CanBuy_itemOrange(1);
	}
	
	public void Up_itemOrange_2()
	{
		checkScoreManage.CanBuy_itemOrange(2);
	}
	
	public void Up_itemOrange_3()
	{
		checkScoreManage.CanBuy_itemOrange(3);
	}
	
	public void Up_itemOrange_4()
	{
		checkScoreManage.CanBuy_itemOrange(4);
	}
	
	public void Up_itemOrange_5()
	{
		checkScoreManage.CanBuy_itemOrange(5);
	}
	
	public void Up_itemOrange_6()
	{
		checkScoreManage.CanBuy_itemOrange(6);
	}
	
	public void Up_itemOrange_7()
	{
		checkScoreManage.CanBuy_itemOrange(7);
	}
	
	public void Up_itemOrange_8()
	{
		checkScoreManage.CanBuy_itemOrange(8);
	}
	
	public void Up_itemOrange_9()
	{
		checkScoreManage.CanBuy_itemOrange(9);
	}


	public void Up_itemOrange_10()
	{
		checkScoreManage.CanBuy_itemOrange(10);
	}
	
	public void Up_itemOrange_11()
	{
		checkScoreManage.CanBuy_itemOrange(11);
	}
	
	public void Up_itemOrange_12()
	{
		checkScoreManage.CanBuy_itemOrange(12);
	}
	
	public void Up_itemOrange_13()
	{
		checkScoreManage.CanBuy_itemOrange(13);
	}

	public void Up_itemOrange_14()
	{
		checkScoreManage.CanBuy_itemOrange(14);
	}
	
	public void Up_itemOrange_15()
	{
		checkScoreManage.CanBuy_itemOrange(15);
	}
	
	public void Up_itemOrange_16()
	{
		checkScoreManage.CanBuy_itemOrange(16);
	}
	
	public void Up_itemOrange_17()
	{
		checkScoreManage.CanBuy_itemOrange(17);
	}
	
	/// <summary>
	/// Moves the active blue slot to the next tier; num + 1 must be a valid index in
	/// btn_BlueToggle.
	/// </summary>
	private void SwapDisable(int num)
	{
		btn_BlueToggle[num].GetComponent<UIButton>().enabled = false;
		btn_BlueToggle[num].defaultColor = Color.gray;
		btn_BlueToggle[num + 1].GetComponent<UIButton>().enabled = true;
		btn_BlueToggle[num + 1].defaultColor = Color.white;
	}

	/// <summary>
	/// Applies one level of a blue upgrade. number selects the tier, and maxValue is its scale,
	/// which the callers pass as 5 × 10^number. The level read here is whatever list_itemLevelBlue
	/// holds after CanBuy_itemBlue has run. The increment below changes only the local copy and is
	/// not written back.
	/// </summary>
	private void AddUpgradeLv(int number,double maxValue)
	{
		int oldLevel = checkScoreManage.list_itemLevelBlue[number];
		double likePerTouch = ScoreManager.likePerTouch;

		// Below 5 likes per touch, the value follows a fixed ladder 1→2→3→5 whatever the tier.
		// Values under 1, or in the range 4 to 5, pass through unchanged. From 5 upward the
		// level-based formula in AddLikePerTouch takes over.
		if(likePerTouch < 5)
		{
			if(likePerTouch >= 1 && likePerTouch < 2)
			{
				likePerTouch = 2;
			}
			else if(likePerTouch >= 2 && likePerTouch < 3)
			{
				likePerTouch = 3;
			}
			else if(likePerTouch >= 3 && likePerTouch < 4)
			{
				likePerTouch = 5;
			}
		}
		else 
		{
			likePerTouch = AddLikePerTouch(oldLevel,maxValue);
		}

		oldLevel++;
		ScoreManager.likePerTouch = likePerTouch;
		print("Level x/3 = " + oldLevel + "  Touch Value = " + likePerTouch);
		CheckScaleHandTouch();
		// After the increment, a stored level of 3 or more unlocks the next tier: its button is
		// enabled and pointerTouchRate moves to number + 1.
		if(oldLevel >= 4)
		{
			this.SwapDisable(number);
			ScoreManager.pointerTouchRate = number + 1;
		}

	}

	/// <summary>
	/// Returns a fraction of max by level: level 1 gives max/5, level 2 gives 2·max/5, level 3
	/// gives max, and level 4 gives 6·max/5. Any other level yields 0. For max = 50 that is 10, 20,
	/// 50 and 60. The caller stores this result in place of likePerTouch rather than adding it.
	/// </summary>
	private double AddLikePerTouch(int level,double max)
	{
		double likePerTouch = 0;
		switch(level)
		{
		case 1:
			likePerTouch = level * (max / 5);
			break;
			
		case 2:
			likePerTouch = (level) * (max / 5);
			break;
			
		case 3: 
		case 4:
			likePerTouch = (level + 2) * (max / 5);
			break;
		}
		return likePerTouch;
	}

	/// <summary>
	/// Each blue handler first asks ScoreManager whether the purchase goes through. If so, it marks
	/// its own tier as current and upgrades with maxValue 5 × 10^N, so tier 0 uses 5, tier 1 uses
	/// 50, and so on.
	/// </summary>
	public void Up_itemBlue_0()
	{
		if(checkScoreManage.CanBuy_itemBlue(0))
		{
			ScoreManager.pointerTouchRate = 0;
			AddUpgradeLv(0,(5));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_1()
	{
		if(checkScoreManage.CanBuy_itemBlue(1))
		{
			ScoreManager.pointerTouchRate = 1;
			AddUpgradeLv(1,(50));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_2()
	{
		if(checkScoreManage.CanBuy_itemBlue(2))
		{
			ScoreManager.pointerTouchRate = 2;
			AddUpgradeLv(2,(500));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_3()
	{
		if(checkScoreManage.CanBuy_itemBlue(3))
		{
			ScoreManager.pointerTouchRate = 3;
			AddUpgradeLv(3,(5000));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_4()
	{
		if(checkScoreManage.CanBuy_itemBlue(4))
		{
			ScoreManager.pointerTouchRate = 4;
			AddUpgradeLv(4,(50000));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_5()
	{
		if(checkScoreManage.CanBuy_itemBlue(5))
		{
			ScoreManager.pointerTouchRate = 5;
			AddUpgradeLv(5,(500000));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_6()
	{
		if(checkScoreManage.CanBuy_itemBlue(6))
		{
			ScoreManager.pointerTouchRate = 6;
			AddUpgradeLv(6,(5000000));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_7()
	{
		if(checkScoreManage.CanBuy_itemBlue(7))
		{
			ScoreManager.pointerTouchRate = 7;
			AddUpgradeLv(7,(50000000));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_8()
	{
		if(checkScoreManage.CanBuy_itemBlue(8))
		{
			ScoreManager.pointerTouchRate = 8;
			AddUpgradeLv(8,(500000000));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_9()
	{
		if(checkScoreManage.CanBuy_itemBlue(9))
		{
			ScoreManager.pointerTouchRate = 9;
			AddUpgradeLv(9,(5000000000));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}

	public void Up_itemBlue_10()
	{
		if(checkScoreManage.CanBuy_itemBlue(10))
		{
			ScoreManager.pointerTouchRate = 10;
			AddUpgradeLv(10,(50000000000));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_11()
	{
		if(checkScoreManage.CanBuy_itemBlue(11))
		{
			ScoreManager.pointerTouchRate = 11;
			AddUpgradeLv(11,(500000000000));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_12()
	{
		if(checkScoreManage.CanBuy_itemBlue(12))
		{
			ScoreManager.pointerTouchRate = 12;
			AddUpgradeLv(12,(5000000000000));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_13()
	{
		if(checkScoreManage.CanBuy_itemBlue(13))
		{
			ScoreManager.pointerTouchRate = 13;
			AddUpgradeLv(13,(50000000000000));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_14()
	{
		if(checkScoreManage.CanBuy_itemBlue(14))
		{
			ScoreManager.pointerTouchRate = 14;
			AddUpgradeLv(14,(500000000000000));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_15()
	{
		if(checkScoreManage.CanBuy_itemBlue(15))
		{
			ScoreManager.pointerTouchRate = 15;
			AddUpgradeLv(15,(5000000000000000));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_16()
	{
		if(checkScoreManage.CanBuy_itemBlue(16))
		{
			ScoreManager.pointerTouchRate = 16;
			AddUpgradeLv(16,(50000000000000000));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_17()
	{
		if(checkScoreManage.CanBuy_itemBlue(17))
		{
			ScoreManager.pointerTouchRate = 17;
			AddUpgradeLv(17,(500000000000000000));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	public void Up_itemBlue_18()
	{
		if(checkScoreManage.CanBuy_itemBlue(18))
		{
			ScoreManager.pointerTouchRate = 18;
			// 5 × 10^18 still fits in a long literal. 5 × 10^19 is beyond both long and ulong, so
			// tier 19 writes it as the double 5e+19.
			AddUpgradeLv(18,(5000000000000000000));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}

	public void Up_itemBlue_19()
	{
		if(checkScoreManage.CanBuy_itemBlue(19))
		{
			ScoreManager.pointerTouchRate = 19;
			AddUpgradeLv(19,(5e+19));
			print("Now Rate = " + ScoreManager.likePerTouch);
		}
	}
	
	/// <summary>
	/// Maps likePerTouch to a decade band starting at 5: 5–50, 50–500, and so on up to 5e+19 and
	/// beyond. Each band sets a from/to pair 0.025 apart. The start value grows by 0.04 per band up
	/// to 0.850, then by 0.02 per band. Example: likePerTouch 60 falls in the band from 50 to 500
	/// and tweens between 0.530 and 0.555. Below 5, no branch matches and the current tween range
	/// is kept.
	/// </summary>
	private void CheckScaleHandTouch()
	{
		if (ScoreManager.likePerTouch >= 5 && ScoreManager.likePerTouch < 50)
		{
			this.TweenScaleTo (0.490f, 0.515f);
		} 
		else if (ScoreManager.likePerTouch >= 50 && ScoreManager.likePerTouch < 500)
		{
			this.TweenScaleTo (0.530f, 0.555f);
		}
		else if (ScoreManager.likePerTouch >= 500 && ScoreManager.likePerTouch < 5000)
		{
			this.TweenScaleTo (0.570f, 0.595f);
		}
		else if (ScoreManager.likePerTouch >= 5000 && ScoreManager.likePerTouch < 50000)
		{
			this.TweenScaleTo (0.610f, 0.635f);
		}
		else if (ScoreManager.likePerTouch >= 50000 && ScoreManager.likePerTouch < 500000)
		{
			this.TweenScaleTo (0.650f, 0.675f);
		}
		else if (ScoreManager.likePerTouch >= 500000 && ScoreManager.likePerTouch < 5000000)
		{
			this.TweenScaleTo (0.690f, 0.715f);
		}
		else if (ScoreManager.likePerTouch >= 5000000 && ScoreManager.likePerTouch < 50000000)
		{
			this.TweenScaleTo (0.730f, 0.755f);
		}
		else if (ScoreManager.likePerTouch >= 50000000 && ScoreManager.likePerTouch < 500000000)
		{
			this.TweenScaleTo (0.770f, 0.795f);
		}
		else if (ScoreManager.likePerTouch >= 500000000 && ScoreManager.likePerTouch < 5000000000)
		{
			this.TweenScaleTo (0.810f, 0.835f);
		}
		else if (ScoreManager.likePerTouch >= 5000000000 && ScoreManager.likePerTouch < 50000000000)
		{
			this.TweenScaleTo (0.850f, 0.875f);
		}
		else if (ScoreManager.likePerTouch >= 50000000000 && ScoreManager.likePerTouch < 500000000000)
		{
			this.TweenScaleTo (0.870f, 0.895f);
		}
		else if (ScoreManager.likePerTouch >= 500000000000 && ScoreManager.likePerTouch < 5000000000000)
		{
			this.TweenScaleTo (0.890f, 0.915f);
		}
		else if (ScoreManager.likePerTouch >= 5000000000000 && ScoreManager.likePerTouch < 50000000000000)
		{
			this.TweenScaleTo (0.910f, 0.935f);
		}
		else if (ScoreManager.likePerTouch >= 50000000000000 && ScoreManager.likePerTouch < 500000000000000)
		{
			this.TweenScaleTo (0.930f, 0.955f);
		}
		else if (ScoreManager.likePerTouch >= 500000000000000 && ScoreManager.likePerTouch < 5000000000000000)
		{
			this.TweenScaleTo (0.950f, 0.975f);
		}
		else if (ScoreManager.likePerTouch >= 5000000000000000 && ScoreManager.likePerTouch < 50000000000000000)
		{
			this.TweenScaleTo (0.970f, 0.995f);
		}
		else if (ScoreManager.likePerTouch >= 50000000000000000 && ScoreManager.likePerTouch < 500000000000000000)
		{
			this.TweenScaleTo (0.990f, 1.015f);
		}
		else if (ScoreManager.likePerTouch >= 500000000000000000 && ScoreManager.likePerTouch < 5000000000000000000)
		{
			this.TweenScaleTo (1.010f, 1.035f);
		}
		else if (ScoreManager.likePerTouch >= 5000000000000000000 && ScoreManager.likePerTouch < 5e+19)
		{
			this.TweenScaleTo (1.030f, 1.055f);
		}
		else if (ScoreManager.likePerTouch >= 5e+19)
		{
			this.TweenScaleTo (1.050f, 1.075f);
		}
	}

	/// <summary>
	/// Writes the same scale on all three axes into the TweenScale range; it only sets from and to
	/// and does not restart or play the tween.
	/// </summary>
	private void TweenScaleTo(float begin,float end)
	{
		handTouch.GetComponent<TweenScale>().from = new Vector3(begin,begin,begin);
		handTouch.GetComponent<TweenScale>().to = new Vector3(end,end,end);
	}
}
