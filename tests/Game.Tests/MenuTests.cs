/*
 * Checks the menu's update check, the mode and switch buttons, and the hangar page by calling
 * their components directly. The update test points http_proxy at a free local port where
 * UpdateServer serves getv.txt and log.txt from a temporary folder, so the served version and log
 * text can be changed or removed between checks. The other tests set PlayerPrefs first, because
 * the components read unlock and equip state from them. They then call button handlers and check
 * scene names, texts, visibility and camera position.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class MenuTests
{
    [Fact]
    public void UpdateCheckShowsTheButtonAndTheLogOnlyForANewVersion()
    {
        // Binding to port 0 lets the OS pick a free port. The listener is stopped at once so
        // UpdateServer can take that port.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        string root = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(root, "test"));
        File.WriteAllText(Path.Combine(root, "test", "getv.txt"), "v2");
        File.WriteAllText(Path.Combine(root, "test", "log.txt"), "what changed");
        System.Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
        UpdateServer server = new UpdateServer(root, port);

        // Local v1 against served v2 shows the button and loads the log text. v2 against v2 hides
        // the button and leaves the log null.
        checkUpdate check = Menu("v1");
        Assert.True(check.button.activeSelf);
        Assert.Equal("what changed", check.logText.text);
        check = Menu("v2");
        Assert.False(check.button.activeSelf);
        Assert.Null(check.logText.text);
        // Without log.txt a newer version still shows the button, but the log stays null. Once the
        // server stops, no answer means no button.
        File.Delete(Path.Combine(root, "test", "log.txt"));
        check = Menu("v1");
        Assert.True(check.button.activeSelf);
        Assert.Null(check.logText.text);
        server.Stop();
        check = Menu("v1");
        Assert.False(check.button.activeSelf);

        // showLog toggles the log panel: the first call opens it and the second closes it.
        check.showLog();
        Assert.True(check.log.activeSelf);
        check.showLog();
        Assert.False(check.log.activeSelf);
    }

    [Fact]
    public void ModeButtonsNameAndLoadTheOtherMode()
    {
        // In the score scene the label names the other mode and clicking loads score 2. In score 2
        // the label names the first mode and clicking returns to score.
        SceneManager.LoadScene("score");
        Text label = new GameObject("mode").AddComponent<Text>();
        chooseBoardButton choose = label.gameObject.AddComponent<chooseBoardButton>();
        Host.RunFrame();
        Assert.Equal("躲避模式", label.text);
        choose.clickButton();
        Assert.Equal("score 2", SceneManager.GetActiveScene().name);

        label = new GameObject("mode").AddComponent<Text>();
        choose = label.gameObject.AddComponent<chooseBoardButton>();
        Host.RunFrame();
        Assert.Equal("运输模式", label.text);
        choose.clickButton();
        Assert.Equal("score", SceneManager.GetActiveScene().name);

        // closeButton hides switch_bg. transportButton loads main and hideButton loads main 2.
        switchButton buttons = new GameObject("switch").AddComponent<switchButton>();
        buttons.switch_bg = new GameObject("switch_bg");
        buttons.closeButton();
        Assert.False(buttons.switch_bg.activeSelf);
        buttons.transportButton();
        Assert.Equal("main", SceneManager.GetActiveScene().name);
        buttons.hideButton();
        Assert.Equal("main 2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void HangarPagesTheAircraftMovesTheCameraAndTakesTheUnlockedOne()
    {
        // The hangar sets origin from 0 to 1 on opening. plane_1 is unlocked, plane_3 is locked
        // with duty progress 2 and 1, and the equipped index starts at 0.
        PlayerPrefs.SetInt("origin", 0);
        PlayerPrefs.SetInt("plane_1", 1);
        PlayerPrefs.SetInt("plane_3", 0);
        PlayerPrefs.SetInt("duty3_1", 2);
        PlayerPrefs.SetInt("duty3_2", 1);
        PlayerPrefs.SetInt("plane", 0);
        storeManager store = Hangar(new[] { "origin", "plane_1", "plane_2", "plane_3", "plane_4" });
        GameObject camera = store.gameObject;

        Assert.Equal(1, PlayerPrefs.GetInt("origin"));
        Assert.True(store.TakeButton.activeSelf);
        Assert.Equal("已装备", store.takeBottonText.text);
        // Paging back from the first plane stays at index 0.
        store.LastButton();
        Assert.Equal(0, store.currentPlaneNo);

        store.NextButton();
        Assert.Equal("装备", store.takeBottonText.text);
        Frames(40);
        Assert.Equal(new Vector3(6.8f, 0, -10), camera.transform.position);
        // Equipping plane 1 stores 1 in the plane pref and relabels the button as equipped.
        store.takeButton();
        Assert.Equal("已装备", store.takeBottonText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("plane"));

        store.NextButton();
        store.NextButton();
        Assert.False(store.TakeButton.activeSelf);
        Assert.True(store.None.activeSelf);
        // Locked plane 3 hides the take button and shows None with the duty3 progress, 2/3 over
        // 1/2.
        Assert.Contains("2/3\n1/2", store.None.GetComponent<Text>().text);
        // Paging past the five entries stops at index 4.
        store.NextButton();
        store.NextButton();
        store.NextButton();
        Assert.Equal(4, store.currentPlaneNo);
        store.LastButton();
        Assert.Equal(3, store.currentPlaneNo);
        // The camera settles at x 6.8 for index 1 and at x 20.72 for index 3, keeping y 0 and z
        // -10.
        Frames(200);
        Assert.Equal(new Vector3(20.72f, 0, -10), camera.transform.position);
    }
}
