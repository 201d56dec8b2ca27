using System.Collections.Generic;
using System.Linq;
using MoreMountains.NiceVibrations;
using UnityEngine;
using Xunit;

public class MatchTests
{
    /// <summary>
    /// Compares heading on the ground plane only: a dot product over 0.9 means within about 26
    /// degrees. Height difference shrinks the value, since d is normalized in 3D.
    /// </summary>
    static bool Toward(PlayerCtrl p, Vector3 at)
    {
        Vector3 f = p.transform.forward, d = (at - p.transform.position).normalized;
        return f.x * d.x + f.z * d.z > 0.9f;
    }

    // Only car i drives; the others wait at their spawns.
    static PlayerCtrl Alone(GameMaker gm, int i)
    {
        foreach (PlayerCtrl p in gm.players)
        {
            p.mRigidBody.velocity = Vector3.zero;
            p.Starting();
        }
        // Only car i is released from waiting.
        gm.players[i].WaitDone();
        return gm.players[i];
    }

    [Fact]
    public void PlayersJoinThenTheCountdownStartsPlay()
    {
        Scene scene = Scene.Build();
        Engine.Run(0.1f);
        scene.ui.SwitchPlay();
        JoinPopUI join = scene.ui.popUI.joinPop;
        var status = new List<string>();
        var count = new List<string>();
        // Records a text only when it differs from the last one kept, so each list holds the order
        // of changes; gives up after 30 s.
        Engine.RunUntil(() =>
        {
            foreach (var (list, text) in new[] { (status, join.countText.text + " " + join.statusText.text), (count, join.countDownText.text) })
                if (list.LastOrDefault() != text)
                    list.Add(text);
            return scene.gm.IsPlaying;
        }, 30f);

        // The first entry is both texts still empty; the local player counts as the first of six,
        // then the five AI join one at a time.
        Assert.Equal(new[] { " ", "2 / 6 AI 1 joined", "3 / 6 AI 2 joined", "4 / 6 AI 3 joined", "5 / 6 AI 4 joined", "6 / 6 AI 5 joined" }, status);
        Assert.Equal(new[] { "", "3", "2", "1", "0" }, count);
        Assert.Single(scene.audio.GetComponent<AudioSource>().played, c => c.name == "StartGame");
        Assert.False(join.gameObject.activeSelf);
        Assert.True(scene.ui.scoreUI.gameUIObjects.activeSelf);
        Assert.Equal(Color.white, scene.ui.scoreUI.TimerText.color);
        Assert.Equal(Vector3.one, scene.ui.scoreUI.TimerText.transform.localScale);
    }

    [Fact]
    public void KickOffPlacesTheCarsAndTheScoreBoard()
    {
        Scene scene = Match.Start();
        GameMaker gm = scene.gm;
        // ai is increased only for slots other than the local one, so the AI are named AI 1 to AI
        // 5 in slot order.
        int me = gm.PlayerSlotNum, ai = 0;
        Assert.Equal(gm.ballTransform.position, gm.gameBall.transform.position);
        for (int i = 0; i < 6; i++)
        {
            PlayerCtrl p = gm.players[i];
            Assert.Equal(gm.playerPoss[i].position, p.transform.position);
            // Slots 0 to 2 are red, 3 to 5 blue.
            Assert.Equal(i < 3 ? DataType.TeamType.Red : DataType.TeamType.Blue, p.teamType);
            Assert.Equal(gm.teamColor[i < 3 ? 0 : 1], p.headRenderer.material.GetColor("_Color"));
            Assert.Equal(i == me, p.ItsMe.activeSelf);
            Assert.Equal(i == me ? "Local Player" : "AI " + ++ai, p.mNick);
            Assert.Equal(p.mNick + " : 0", scene.ui.scoreUI.UserNicks[i].text);
            Assert.Equal(i == me ? Color.white : Color.black, scene.ui.scoreUI.UserNicks[i].color);
        }
        Assert.Same(scene.joystick, gm.players[me].leftJoystick);
        Assert.Equal(2.5f, gm.players[me].moveSpeed);
        Assert.Equal("0", scene.ui.scoreUI.RedTeamScore.text);
        Assert.Equal("0", scene.ui.scoreUI.BlueTeamScore.text);
    }

    [Fact]
    public void TheJoystickSteersTheCarOnlyInPlay()
    {
        Scene scene = Match.Start();
        PlayerCtrl me = scene.gm.players[scene.gm.PlayerSlotNum];
        scene.joystick.direction = new Vector3(1, 0, 0);
        Engine.Run(0.1f);
        // A stick along world x turns the car to 90 degrees about y and drives it at moveSpeed,
        // 2.5, along x.
        Assert.Equal(90f, me.transform.eulerAngles.y, 2);
        Assert.Equal(new Vector3(2.5f, 0, 0), me.mRigidBody.velocity);

        // Releasing the stick keeps the last velocity.
        scene.joystick.direction = Vector3.zero;
        Engine.Run(0.1f);
        Assert.Equal(new Vector3(2.5f, 0, 0), me.mRigidBody.velocity);

        // While starting and once play stops, a stick pointing elsewhere must not turn the car, so
        // the heading stays 90.
        scene.joystick.direction = new Vector3(0, 1, 0);
        me.Starting();
        Engine.Run(0.1f);
        me.WaitDone();
        scene.gm.IsPlaying = false;
        Engine.Run(0.1f);
        Assert.Equal(90f, me.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void AiCarsChaseTheBallRamOpponentsAndKeepGoal()
    {
        Scene scene = Match.Start();
        GameMaker gm = scene.gm;
        // An AI slot on the red team: 0, or 2 when the local player sits at 0.
        int slot = gm.PlayerSlotNum == 0 ? 2 : 0;
        PlayerCtrl stalker = Alone(gm, slot);
        gm.gameBall.transform.position = new Vector3(0, 0.5f, 10);
        Engine.Run(1.5f);
        Assert.True(Toward(stalker, gm.gameBall.transform.position));

        // An AI slot: 1 (red), or 5 (blue) when the local player sits at 1; foes are found by team
        // either way.
        slot = gm.PlayerSlotNum == 1 ? 5 : 1;
        PlayerCtrl bumper = Alone(gm, slot);
        PlayerCtrl[] foes = gm.players.Where(p => p.teamType != bumper.teamType).ToArray();
        Vector3 at = bumper.transform.position, near = new Vector3(1, 0, 8), far = new Vector3(20, 0, 0), aside = new Vector3(0, 0, 6);
        // Ball x offset, where two foes stand, seconds run, and whom the bumper heads for: a foe
        // or, last, the ball. The target is picked again only 3 s after the first pick.
        foreach (var (ballX, a, b, run, whom) in new[] { (0, near, -far, 1.5f, 0), (0, far, aside, 1f, 0), (0, far, aside, 2f, 1), (20, near, aside, 1.5f, 3) })
        {
            bumper.transform.position = at;
            gm.gameBall.transform.position = at + new Vector3(ballX, 0, -8);
            foes[0].transform.position = at + a;
            foes[1].transform.position = at + b;
            // The third foe stays 20 m the other way so it is never the nearest.
            foes[2].transform.position = at - far;
            Engine.Run(run);
            Assert.True(Toward(bumper, (whom < 3 ? foes[whom].transform : gm.gameBall.transform).position));
        }

        bumper.SetAiType(PlayerCtrl.AIType.goalKeeper);
        // Red keeps goalPoss[0], blue goalPoss[1].
        Transform goal = gm.goalPoss[bumper.teamType == DataType.TeamType.Red ? 0 : 1];
        Engine.Run(1.5f);
        Assert.True(Toward(bumper, goal.position));
        // Standing 3 m in front of its goal with the ball 2 m aside and 10 m out, the keeper turns
        // to the ball.
        bumper.transform.position = goal.position + new Vector3(0, 0, 3);
        gm.gameBall.transform.position = goal.position + new Vector3(2, 0, 10);
        Engine.Run(1.5f);
        Assert.True(Toward(bumper, gm.gameBall.transform.position));
    }

    [Fact]
    public void CarsAndBallBounce()
    {
        Scene scene = Match.Start();
        GameMaker gm = scene.gm;
        PlayerCtrl me = gm.players[gm.PlayerSlotNum];
        MMVibrationManager.haptics.Clear();
        // The contact point is 1 m to the car's left, so every push comes out along +x.
        Vector3 left = me.transform.position - Vector3.right;
        // Expected x speed after each hit: another car 12.65, the ball 5, pingWall 45, wall 20.
        var hits = new (Component other, float speed)[] { (gm.players[(gm.PlayerSlotNum + 1) % 6], 12.65f), (gm.gameBall.transform, 5f), (scene.pingWall, 45f), (scene.wall, 20f) };
        foreach (var (other, speed) in hits)
        {
            Match.Hit(me.gameObject, other, left);
            Assert.Equal(speed, me.mRigidBody.velocity.x, 3);
        }
        Assert.Equal(4, MMVibrationManager.haptics.Count);
        Assert.Equal(3, Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>().Count(g => g.name == "Effect/Hit" && g.activeInHierarchy));
        // With vibration off a hit adds no haptic, so the count stays at 4.
        AppManager.Instance.myInfo.IsVib = false;
        Match.Hit(me.gameObject, scene.wall, left);
        Assert.Equal(4, MMVibrationManager.haptics.Count);

        GameObject ball = gm.gameBall;
        Rigidbody body = ball.GetComponent<Rigidbody>();
        Vector3 ballLeft = ball.transform.position - new Vector3(0.5f, 0, 0);
        Engine.Run(0.02f);
        Match.Hit(ball, me, ballLeft);
        // The car sends the ball off at 12.5 along x; each wall message below then sets its own
        // speed.
        Assert.Equal(new Vector3(12.5f, 0, 0), body.velocity);
        foreach (var (wall, message, speed) in new[] { (scene.pingWall, "OnCollisionEnter", 40f), (scene.wall, "OnCollisionEnter", 30f), (scene.wall, "OnCollisionStay", 25f) })
        {
            Match.Hit(ball, wall, ball.transform.position - Vector3.right, message);
            Assert.Equal(new Vector3(speed, 0, 0), body.velocity);
        }
    }

    [Fact]
    public void AGoalScoresResetsAndResumes()
    {
        Scene scene = Match.Start();
        GameMaker gm = scene.gm;
        ScoreUI score = scene.ui.scoreUI;
        Match.Shoot(scene, gm.players[0], scene.blueGoal);
        // The goal trigger is sent by hand rather than left to the physics step.
        gm.gameBall.SendMessage("OnTriggerEnter", scene.blueGoal);
        Engine.Run(0.2f);
        Assert.Equal("0", score.RedTeamScore.text);
        // The score changes after 0.2 s and within the next 0.2 s, not at once.
        Assert.True(Engine.RunUntil(() => score.RedTeamScore.text == "1", 0.2f));

        Assert.Equal("0", score.BlueTeamScore.text);
        Assert.Equal(gm.players[0].mNick + " : 1", score.UserNicks[0].text);
        Assert.Equal(gm.ballTransform.position, gm.gameBall.transform.position);
        Assert.True(score.GoalObject.activeSelf && gm.popS.All(p => p.activeSelf));
        Assert.Equal("Cheer", scene.audio.GetComponent<AudioSource>().played.Last().name);
        Assert.All(gm.players, p => Assert.Equal(p.startP, p.transform.position));
        // One second after the goal the cars are nearly still; by 2.1 s the banner is gone and the
        // AI drive at 2 to 3.1.
        Engine.Run(1f);
        Assert.All(gm.players, p => Assert.InRange(p.mRigidBody.velocity.magnitude, 0f, 1f));
        Engine.Run(1.1f);
        Assert.False(score.GoalObject.activeSelf);
        Assert.All(gm.players.Where(p => p.ownType == DataType.OwnType.Ai), p => Assert.InRange(p.mRigidBody.velocity.magnitude, 2f, 3.1f));

        // players[5] is blue, so a shot into the red goal scores for blue.
        Match.Shoot(scene, gm.players[5], scene.redGoal);
        Engine.Run(0.4f);
        Assert.Equal("1", score.BlueTeamScore.text);
    }

    [Fact]
    public void TimeOverEndsTheMatchAndShowsTheResult()
    {
        Scene scene = Match.Start(12f);
        GameMaker gm = scene.gm;
        TMPro.TextMeshProUGUI timer = scene.ui.scoreUI.TimerText;
        Match.Shoot(scene, gm.players[1], scene.blueGoal);
        Engine.Run(1f);
        // White while more than 10 s remain; from 10 s the timer turns yellow and grows to 1.5
        // times.
        Assert.Equal("11", timer.text);
        Assert.Equal(Color.white, timer.color);
        Engine.Run(1f);
        Assert.Equal("10", timer.text);
        Assert.Equal(Color.yellow, timer.color);
        Assert.Equal(Vector3.one * 1.5f, timer.transform.localScale);

        // The 12 s round ends within 11 more seconds.
        Assert.True(Engine.RunUntil(() => scene.ui.scoreUI.timeOverOb.activeSelf, 11f));
        Assert.Equal("0", timer.text);
        Assert.False(gm.IsPlaying || scene.joystick.gameObject.activeSelf);
        Assert.Equal(2, scene.audio.GetComponent<AudioSource>().played.Count(c => c.name == "StartGame"));
        Engine.Run(0.9f);
        Assert.False(scene.ui.popUI.resultPopup.gameObject.activeSelf);
        ResultPopupUI result = scene.ui.popUI.resultPopup;
        // The result shows between 0.9 and 1.1 s after time over.
        Assert.True(Engine.RunUntil(() => result.gameObject.activeSelf, 0.2f));
        Assert.All(gm.players, p => Assert.Equal(p.startP, p.transform.position));
        // Each nick line ends in a newline; only players[1] scored, once.
        Assert.Equal(string.Concat(gm.players.Take(3).Select((p, i) => p.mNick + " : " + (i == 1 ? 1 : 0) + "\n")), result.redNicks.text);
        Assert.Equal(string.Concat(gm.players.Skip(3).Select(p => p.mNick + " : 0\n")), result.blueNicks.text);
        Assert.Equal("1", result.redTotal.text);
        Assert.Equal("0", result.blueTotal.text);
    }

    [Fact]
    public void BackToMainClearsTheMatchForTheNext()
    {
        Scene scene = Match.Start(3f);
        GameMaker gm = scene.gm;
        Match.Shoot(scene, gm.players[4], scene.redGoal);
        Assert.True(Engine.RunUntil(() => scene.ui.popUI.resultPopup.gameObject.activeSelf, 5f));
        GameObject ball = gm.gameBall;
        PlayerCtrl[] cars = gm.players.ToArray();
        gm.GameToMain();
        Engine.Run(0.1f);
        // Unity's == null is true for destroyed objects, so the ball and all six old cars must be
        // gone.
        Assert.True(ball == null && cars.All(c => c == null));
        Assert.StartsWith("main open, game UI closed, result closed, nick panel closed, game camera off\ngold 0", scene.Screen());

        // A 90 s round keeps the second match from ending while it is checked.
        AppManager.Instance.necTimers.roundTime = 90f;
        scene.ui.SwitchPlay();
        Assert.True(Engine.RunUntil(() => gm.IsPlaying, 30f));
        Assert.All(scene.ui.scoreUI.UserNicks, t => Assert.EndsWith(" : 0", t.text));
        Assert.Equal("0", scene.ui.scoreUI.BlueTeamScore.text);
        Assert.Equal(Color.white, scene.ui.scoreUI.TimerText.color);
        // One PlayerCtrl besides the six cars is counted, so seven in all means none of the old
        // cars remain.
        Assert.Equal(6, Resources.FindObjectsOfTypeAll(typeof(PlayerCtrl)).Length - 1);
    }

    [Fact]
    public void ScoreUpdateRewritesOneLabelAndTheNickPanelOpens()
    {
        Scene scene = Match.Start();
        scene.ui.scoreUI.ScoreUpdate(2, 7);
        // ScoreUpdate writes "Score :" into the one label it names and leaves the others in "nick
        // : n" form.
        Assert.Equal(scene.gm.players[2].mNick + " Score : 7", scene.ui.scoreUI.UserNicks[2].text);
        Assert.Equal(scene.gm.players[1].mNick + " : 0", scene.ui.scoreUI.UserNicks[1].text);
        scene.ui.OpenCreateNickPanel();
        Assert.True(scene.ui.nickCtrlUI.gameObject.activeSelf);
    }
}
