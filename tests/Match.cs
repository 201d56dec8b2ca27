using UnityEngine;
using Xunit;

public static class Match
{
    /// <summary>
    /// Builds the scene, presses Play and runs until kick-off.
    /// </summary>
    public static Scene Start(float roundTime = 90f)
    {
        Scene scene = Scene.Build();
        Engine.Run(0.1f);
        AppManager.Instance.necTimers.roundTime = roundTime;
        scene.ui.SwitchPlay();
        Assert.True(Engine.RunUntil(() => scene.gm.IsPlaying, 30f));
        return scene;
    }

    /// <summary>
    /// Reports a contact as the physics would: target touches other at point.
    /// </summary>
    public static void Hit(GameObject target, Component other, Vector3 point, string message = "OnCollisionEnter")
    {
        target.SendMessage(message, new Collision(other.GetComponent<Collider>(), new ContactPoint(point, Vector3.right)));
    }

    public static void Shoot(Scene scene, PlayerCtrl shooter, Collider goal)
    {
        GameObject ball = scene.gm.gameBall;
        Hit(ball, shooter, ball.transform.position - new Vector3(0.5f, 0, 0));
        ball.SendMessage("OnTriggerEnter", goal);
    }
}
