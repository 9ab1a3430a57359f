/*
 * Plays the Main scene through Play's frame-stepping helpers and checks the game's rules. These
 * cover the character's wander and idle cycle, food spawning and depth, the eating queue and its
 * timing, and exp, level-up and the level-7 ending reached after a scene reload. Coins, the help
 * pop-up, the stage's looping tweens and the MyMethod helpers are covered too. Each test starts
 * from Play.Fresh and ends by asserting no engine errors. Timings are measured in frames by
 * Play.Until and checked against ranges, because frame steps make exact seconds unreachable.
 */
using System;
using System.Collections.Generic;
using MyLibrary;
using UnityEngine;
using Xunit;
using EnumCharaState = MyLibrary.MyDataType.EnumCharaState;

public class GameTests {
	[Fact]
	public void CharacterTakesItsLookWandersIdlesAndWandersAgain() {
		Play.Fresh();
		Engine.Load("Main");
		Engine.Frame();
		GameMng gcGame = Play.Game;
		MyDataType.CharaPosDataType d = gcGame.arrS_CPDT[0];
		Assert.Equal("chara01_Move", gcGame.S_ObjChara.uisaObjImgChara.namePrefix);
		Vector3 v3To = gcGame.S_ObjChara.twpObj.to;
		// The wander target lies within the first position record's bounds, with the lower y bound
		// lowered by fYPosPivotDiff.
		Assert.InRange(v3To.x, d.fXposMin, d.fXposMax);
		Assert.InRange(v3To.y, d.fYposMin - d.fYPosPivotDiff, d.fYposMax);

		Play.Until(() => gcGame.E_CharaState == EnumCharaState.Idoling, 4f);
		// On reaching the idle state the character stands exactly at its tween's target, showing
		// the still sprite.
		Assert.Equal(v3To, gcGame.S_ObjChara.goObj.transform.localPosition);
		Assert.Equal("chara01_00", gcGame.S_ObjChara.uisObjImgChara.spriteName);
		// Idling lasts about 2 s, with one frame of slack either way, before the character moves
		// again.
		Assert.InRange(Play.Until(() => gcGame.E_CharaState == EnumCharaState.Move, 3f), 1.9f, 2.1f);
		Engine.Frame();
		Assert.Equal("chara01_Move", gcGame.S_ObjChara.uisObjImgChara.spriteName);
		// The new move picks a fresh target.
		Assert.NotEqual(v3To, gcGame.S_ObjChara.twpObj.to);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FoodsAppearWanderAndTheLowerIsDrawnInFront() {
		Play.Fresh();
		Engine.Load("Main");
		Engine.Run(0.5f);
		GameMng gcGame = Play.Game;
		List<MyDataType.ObjFoodType> list = gcGame.listFoodAppear;
		Assert.Equal(3, list.Count);
		// Positions are copied after 0.5 s so the next 0.5 s can show that every food has moved.
		Vector3[] arrBefore = Array.ConvertAll(list.ToArray(), f => f.goObj.transform.localPosition);
		Engine.Run(0.5f);
		for (int i = 0; i < list.Count; i++) {
			Vector3 v = list[i].goObj.transform.localPosition;
			Assert.NotEqual(arrBefore[i], v);
			// Foods keep at least 100 units above the bottom wall and no higher than the top wall.
			Assert.InRange(v.y, gcGame.goWallDown.transform.localPosition.y + 100f, gcGame.goWallTop.transform.localPosition.y);
			// Depth follows the height of the frame before, the first food's too.
			Assert.InRange(list[i].uisObj.depth + v.y, -4f, 4f);
		}
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TappedFoodIsEatenAndOneTappedMeanwhileAfterItFaster() {
		Play.Fresh();
		Engine.Load("Main");
		Engine.Run(0.5f);
		GameMng gcGame = Play.Game;
		// Closes the help pop-up that is open at the start, before the foods are tapped.
		gcGame.setHelpClose();
		MyDataType.ObjFoodType a = gcGame.listFoodAppear[0], b = gcGame.listFoodAppear[1];
		a.goObj.SendMessage("OnClick");
		b.goObj.SendMessage("OnClick");
		Assert.False(a.bcObj.enabled);
		// The eat queue keeps the foods' numbers as strings, in the order they were tapped.
		Assert.Equal(new string[] { a.iNum.ToString(), b.iNum.ToString() }, gcGame.listFoodEat);

		Play.Until(() => gcGame.S_ObjChara.goObjImgSerif.activeSelf, 5f);
		float fCharaX = gcGame.S_ObjChara.goObj.transform.localPosition.x;
		// The character stops 80 units to one side of the food, within 3 units, when the speech
		// bubble shows.
		Assert.Equal(80f, Math.Abs(a.goObj.transform.localPosition.x - fCharaX), 3);
		Assert.Equal("chara01_Food" + a.iFoodType, gcGame.S_ObjChara.uisObjImgChara.spriteName);
		Assert.False(a.uisObj.enabled);
		Assert.NotNull(GameObject.Find("AttackParticle(Clone)"));
		// With another food queued the eat takes 0.5 s instead of 1.0 s.
		Assert.InRange(Play.Until(() => a.goObj == null, 2f), 0.4f, 0.6f);
		// Eating sets the gallery slot at iFoodType - 1 to '1', raises exp by one and drops a
		// coin.
		Assert.Equal('1', PPMng.Instance.cArrGallery[a.iFoodType - 1]);
		Assert.Equal(1, PPMng.Instance.iExp);
		Assert.NotNull(GameObject.Find("Money(Clone)"));

		Play.Until(() => b.goObj == null, 6f);
		Assert.Equal(2, PPMng.Instance.iExp);
		// After the second food is eaten the queue is empty and the eating flag is cleared.
		Assert.Empty(gcGame.listFoodEat);
		Assert.False(gcGame.S_ObjChara.CharaScript.bEat);
		// Waits for spawning to bring the count back to three before tapping a lone food.
		Play.Until(() => gcGame.listFoodAppear.Count == 3, 7f);
		// Once the queue is empty a single food takes the 1.0 s eat again.
		MyDataType.ObjFoodType c = gcGame.listFoodAppear[0];
		c.goObj.SendMessage("OnClick");
		// The wait starts once the food's sprite is switched off, so only the eat itself is timed.
		Play.Until(() => !c.uisObj.enabled, 8f);
		Assert.InRange(Play.Until(() => c.goObj == null, 2f), 0.9f, 1.1f);
		Assert.Empty(Engine.Errors);
	}

	// Starts at that level one exp short of the next, taps the first food and runs until the
	// scene has been loaded again.
	static GameMng EatUntilReload(int iLv) {
		Play.Fresh();
		// Exp 2 is one short of the next level, so a single eaten food levels up.
		PlayerPrefs.SetInt("NowLv", iLv);
		PlayerPrefs.SetInt("Exp", 2);
		Engine.Load("Main");
		Engine.Run(0.5f);
		GameMng gcGame = Play.Game;
		// Levels below 3 use the chara01 look and higher ones chara02.
		Assert.Equal(iLv < 3 ? "chara01_Move" : "chara02_Move", gcGame.S_ObjChara.uisaObjImgChara.namePrefix);
		gcGame.listFoodAppear[0].goObj.SendMessage("OnClick");
		Play.Until(() => gcGame.bLvUp, 6f);
		// During level-up the character is placed at the level-up position.
		Assert.Equal(gcGame.arrS_CPDT[0].v3LvUpPos, gcGame.S_ObjChara.goObj.transform.localPosition);
		// Unity's null comparison turns true once the old GameMng is destroyed by the reload.
		// Play.Game then finds the new one by its tag.
		Play.Until(() => gcGame == null, 3f);
		Engine.Run(0.5f);
		return Play.Game;
	}

	[Fact]
	public void ExpRaisesTheLevelAndLevel3ChangesTheLook() {
		GameMng gcGame = EatUntilReload(2);
		Assert.Equal(3, PPMng.Instance.iNowlv);
		Assert.Equal(0, PPMng.Instance.iExp);
		Assert.Equal("chara02_Move", gcGame.S_ObjChara.uisaObjImgChara.namePrefix);
		Assert.StartsWith("chara02_", gcGame.S_ObjChara.uisObjImgChara.spriteName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PastLevel7TheGameStaysInEndingMode() {
		GameMng gcGame = EatUntilReload(7);
		// Eating at level 7 leaves the level at 7 and switches to ending mode instead.
		Assert.True(gcGame.bEndingEnd);
		Assert.Equal(7, PPMng.Instance.iNowlv);
		// In ending mode every food's collider is off, so taps are refused and nothing is queued.
		Assert.All(gcGame.listFoodAppear, f => Assert.False(f.bcObj.enabled));
		Assert.Contains("cannot be tapped", Play.Printed(() => Player.Tap(gcGame.listFoodAppear[0].goObj.name)));
		Engine.Run(5f);
		Assert.Empty(gcGame.listFoodEat);
		Assert.Equal(EnumCharaState.Idoling, gcGame.E_CharaState);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CoinIsCollectedKnockedByTheWallAndGoesAfter12_4s() {
		Play.Fresh();
		Engine.Load("Main");
		Engine.Run(0.1f);
		GameMng gcGame = Play.Game;
		// The coin is created at (10, 20), which is later checked as the place of its collect
		// effect.
		gcGame.createMoney(1, new Vector3(10f, 20f, 0f));
		Engine.Run(0.1f);
		GameObject goCoin = GameObject.Find("Money(Clone)");
		Assert.Contains("sound: coin_fall", Play.Printed(() => Player.Hit("Money(Clone)")));
		// A hit against the wall plays the fall sound and knocks the coin sideways at 0.3 to 0.5
		// per second.
		Assert.InRange(Math.Abs(goCoin.GetComponent<Rigidbody>().velocity.x), 0.3f, 0.5f);
		Assert.Contains("sound: coin_get", Play.Printed(() => Player.Tap("Money(Clone)")));
		Assert.Equal(1, PPMng.Instance.iMoney);
		Engine.Run(0.1f);
		Assert.True(goCoin == null);
		GameObject goEffect = GameObject.Find("CoinParticle(Clone)");
		// The effect appears where the coin was created.
		Assert.Equal(new Vector3(10f, 20f, 0f), goEffect.transform.localPosition);

		gcGame.createMoney(1, Vector3.zero);
		Engine.Run(0.1f);
		goCoin = GameObject.Find("Money(Clone)");
		// With the 0.1 s above, the coin still exists at 12.3 s and is gone by 12.5 s.
		Engine.Run(12.2f);
		Assert.True(goCoin != null);
		Engine.Run(0.2f);
		Assert.True(goCoin == null);
		// The looping effect was stopped and went long before.
		Assert.True(goEffect == null);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HelpPagesToCloseAndCloses() {
		Play.Fresh();
		Engine.Load("Main");
		Engine.Run(0.1f);
		GameMng gcGame = Play.Game;
		Assert.True(gcGame.bPopUpFlg);
		Player.Tap("Next");
		Assert.Equal("help2", gcGame.S_Help.uisContents.spriteName);
		Player.Tap("Next");
		Assert.Equal("help3", gcGame.S_Help.uisContents.spriteName);
		Assert.False(gcGame.S_Help.goNext.activeSelf);
		Assert.True(gcGame.S_Help.goClose.activeSelf);
		Assert.Contains("sound: button", Play.Printed(() => Player.Tap("Close")));
		Assert.False(gcGame.S_Help.goObj.activeSelf);
		Assert.False(gcGame.bPopUpFlg);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void StageEffectsAnimate() {
		Play.Fresh();
		Engine.Load("Main");
		// The willow sways 1-2-3-2-1, pauses 2 to 4 s and starts a second sway.
		UISprite uisLeaf = GameObject.Find("Leaf").GetComponent<UISprite>();
		string strSway = "";
		Play.Until(() => {
			string strFrame = uisLeaf.spriteName.Replace("bg05_11_yanagi", "");
			// Appends a frame number only when it differs from the last one, so the string records
			// changes, not frames.
			if (!strSway.EndsWith(strFrame)) strSway += strFrame;
			return strSway.Length == 6;
		}, 5.2f);
		// 1 2 3 2 1 is one sway; the trailing 2 is the start of the second, reached within 5.2 s.
		Assert.Equal("123212", strSway);

		// The light dims from its alpha of 1 and comes back to its tween's end.
		UIWidget uiwLight = GameObject.Find("Light").GetComponent<UIWidget>();
		Play.Until(() => uiwLight.alpha < 1f, 4.5f);
		Play.Until(() => uiwLight.alpha == uiwLight.GetComponent<TweenAlpha>().to, 2.1f);

		// The smog crosses at one height, then starts a second pass from the left at a new one.
		Transform trSmog = GameObject.Find("Smog").transform;
		TweenPosition twpSmog = trSmog.GetComponent<TweenPosition>();
		Play.Until(() => twpSmog.enabled, 11f);
		float fY = twpSmog.from.y;
		// The smog's start height changes when its second pass begins.
		Play.Until(() => twpSmog.from.y != fY, 14f);
		Vector3 v3Smog = trSmog.localPosition;
		Assert.Equal(new Vector3(-541f, twpSmog.from.y, 0f), v3Smog);
		Engine.Run(3f);
		// 3 s moves it between 270 and 438.75 units, that is 3/13 to 3/8 of the 1170-unit
		// crossing, so one crossing takes 8 to 13 s.
		Assert.InRange(trSmog.localPosition.x, v3Smog.x + 1170f * 3f / 13f, v3Smog.x + 1170f * 3f / 8f);
		Assert.Equal(v3Smog.y, trSmog.localPosition.y, 2);

		GameObject goFog = GameObject.Find("Fog");
		// When the fog reaches x = 560, the next frame restarts its tween from x = -500 with a
		// duration between 5 and 69 s.
		Play.Until(() => goFog.transform.localPosition.x == 560f, 31f);
		Engine.Frame();
		TweenPosition twpFog = goFog.GetComponent<TweenPosition>();
		Assert.True(twpFog.enabled);
		Assert.Equal(-500f, twpFog.from.x);
		Assert.InRange(twpFog.duration, 5f, 69f);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MyMethodRules() {
		// Halves round away from zero: 1.25 gives 1.3 and -1.25 gives -1.3.
		Assert.Equal(1.3, MyMethod.ToHalfAdjust(1.25, 1));
		Assert.Equal(-1.3, MyMethod.ToHalfAdjust(-1.25, 1));
		// Manhattan distance, rounded before it is scaled: ends left of and below the start, right
		// of it, and above it.
		Assert.Equal(0.7f, MyMethod.getTwpDurationTime(3f, 0f, 4f, 0f, 0.1f), 5);
		Assert.Equal(0f, MyMethod.getTwpDurationTime(0f, 0.4f, 0f, 0f, 1f));
		Assert.Equal(1f, MyMethod.getTwpDurationTime(0f, 0f, 1f, 3f, 0.5f));
		List<MyDataType.ObjFoodType> list = new List<MyDataType.ObjFoodType> { new MyDataType.ObjFoodType(5) };
		// Finding the food with number 5 gives its index, 0. A number not in the list gives 9999.
		Assert.Equal(0, MyMethod.getFoodTargetNum(ref list, 5));
		Assert.Equal(9999, MyMethod.getFoodTargetNum(ref list, 6));
	}
}
