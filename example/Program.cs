/*
 * Plays the game with no device: Main builds the scene, lets start-up run, plays two matches back
 * to back and then tries the in-house ad, printing a titled snapshot after each step. Each match
 * presses play, waits for kick-off, steers with the joystick, sends the touch and goal messages
 * itself, waits out the round timer and returns to the main screen. Board and Screen read only UI
 * texts and active flags, and both rely on the scene field that Main sets first.
 */
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    static Scene scene;

    static void Print(string title, string text)
    {
        Console.WriteLine("== " + title + "\n" + text);
    }

    static string Board()
    {
        ScoreUI s = scene.ui.scoreUI;
        // A nick is marked as yours only when its text color is exactly Color.white, the Graphic
        // default; any other color gives no mark.
        return string.Join("\n", s.UserNicks.Select(t => t.text + (t.color.Equals(Color.white) ? "  (you)" : "")))
            + "\nred " + s.RedTeamScore.text + " : " + s.BlueTeamScore.text + " blue, timer " + s.TimerText.text;
    }

    static void PlayMatch()
    {
        GameMaker gm = scene.gm;
        JoinPopUI join = scene.ui.popUI.joinPop;
        scene.ui.SwitchPlay();
        Print("play pressed", scene.Screen());
        string shown = "";
        Engine.RunUntil(() =>
        {
            // A join line is printed only when it changes. While the popup is hidden or its count
            // is empty (Clear sets it to ""), now keeps the last line, so nothing is printed.
            string now = join.gameObject.activeSelf && join.countText.text != "" ? join.statusText.text + " " + join.countText.text + "  countdown " + join.countDownText.text : shown;
            if (now != shown)
                Console.WriteLine(now);
            shown = now;
            return gm.IsPlaying;
        }, 30f);
        Print("kick-off", Board());

        PlayerCtrl me = gm.players[gm.PlayerSlotNum];
        scene.joystick.direction = new Vector3(1, 0, 0);
        Engine.Run(0.5f);
        Print("joystick right", "you head " + me.transform.eulerAngles.y.ToString("F0") + " degrees at " + me.transform.position);
        scene.joystick.direction = Vector3.zero;

        GameObject ball = gm.gameBall;
        // The contact is half a unit on the ball's -x side. The two messages report one touch to
        // both bodies: each gets the other's collider and a normal pointing toward itself.
        Vector3 contact = ball.transform.position - new Vector3(0.5f, 0, 0);
        ball.SendMessage("OnCollisionEnter", new Collision(me.GetComponent<Collider>(), new ContactPoint(contact, Vector3.right)));
        me.gameObject.SendMessage("OnCollisionEnter", new Collision(ball.GetComponent<Collider>(), new ContactPoint(contact, -Vector3.right)));
        Print("you touch the ball", "ball velocity " + ball.GetComponent<Rigidbody>().velocity);
        // A red player's shot goes into the blue goal's collider, and a blue player's goes into
        // the red goal's.
        ball.SendMessage("OnTriggerEnter", me.teamType == DataType.TeamType.Red ? scene.blueGoal : scene.redGoal);
        Engine.Run(0.4f);
        Print("goal", Board() + "\ngoal popup " + (scene.ui.scoreUI.GoalObject.activeSelf ? "shown" : "hidden"));
        Engine.Run(2f);
        Print("play on", "goal popup " + (scene.ui.scoreUI.GoalObject.activeSelf ? "shown" : "hidden"));

        // GameRoundTime rounds up, so this holds only once 10.0 seconds or fewer remain; for
        // example, 10.3 seconds left still reads 11.
        Engine.RunUntil(() => AppManager.Instance.necTimers.GameRoundTime() <= 10, 200f);
        Engine.Run(0.1f);
        TMPro.TextMeshProUGUI timer = scene.ui.scoreUI.TimerText;
        Print("ten seconds left", "timer " + timer.text + ", " + timer.color + ", scale " + timer.transform.localScale.x);
        Engine.RunUntil(() => scene.ui.scoreUI.timeOverOb.activeSelf, 20f);
        Print("time over", "timer " + timer.text + ", joystick " + (scene.joystick.gameObject.activeSelf ? "shown" : "hidden"));
        Engine.RunUntil(() => scene.ui.popUI.resultPopup.gameObject.activeSelf, 5f);
        ResultPopupUI result = scene.ui.popUI.resultPopup;
        Print("result", "red " + result.redTotal.text + "\n" + result.redNicks.text + "blue " + result.blueTotal.text + "\n" + result.blueNicks.text.TrimEnd());

        gm.GameToMain();
        Engine.Run(0.1f);
        Print("back to main", scene.Screen());
    }

    public static void Main()
    {
        scene = Scene.Build();
        Console.WriteLine("== store set-up, sign-in and ad");
        Engine.Run(0.1f);
        Print("main screen", scene.Screen());
        Print("sign-in", (UnityEngine.SocialPlatforms.Social.localUser.authenticated ? "signed in" : "refused") + ", nick " + AppManager.Instance.myInfo.Nick);
        PlayMatch();
        PlayMatch();
        Inhouse ad = UnityEngine.Object.FindObjectOfType<Inhouse>();
        Print("in-house ad", ad.LoadInhouseAdTex() == null ? "none" : "shown, " + ad.ad.sprite.rect.width + " x " + ad.ad.sprite.rect.height);
        if (ad.LoadInhouseAdTex() != null)
            ad.ClickLink();
    }
}
