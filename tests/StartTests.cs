/*
 * Checks that starting the app returns panels and the camera to the main screen and shows gold set
 * before the first frames.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void StartOpensTheMainScreen()
    {
        Scene scene = Scene.Build();
        // These panels are switched on beforehand so that the asserts prove start switches them
        // off.
        scene.ui.scoreUI.gameUIObjects.SetActive(true);
        scene.ui.nickCtrlUI.gameObject.SetActive(true);
        scene.ui.camCtrl.gameObject.SetActive(true);
        AppManager.Instance.myInfo.Gold = 120;
        Engine.Run(0.1f);

        Assert.StartsWith("main open, game UI closed, result closed, nick panel closed, game camera off\ngold 120", scene.Screen());
        // At most one of the two weather objects may be active.
        Assert.False(scene.weathers[0].activeSelf && scene.weathers[1].activeSelf);
        Assert.False(scene.ui.gachaUI.gameObject.activeSelf);
        Assert.Equal(5, AppManager.Instance.aiInfo.Length);
    }
}
