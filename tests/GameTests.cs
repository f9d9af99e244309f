/*
 * Checks the game's rules through Player. Each test gets a fresh Player on the Game scene; Script
 * finds the single script of a type, Run steps frames for a span of simulated seconds, and Act
 * stands in for clicks and Escape.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the stand-in's statics are shared, and xunit runs test classes side by side.
public class GameTests
{
    readonly Player Player = new Player("Game");

    T Script<T>()
    {
        return Player.Scripts.OfType<T>().Single();
    }

    void Run(float seconds)
    {
        // Runs seconds / deltaTime frames, rounded up: Run(0.02f) is one frame and Run(0.04f) two.
        for (int frame = 0; frame < seconds / Time.deltaTime; frame++)
        {
            Player.Frame();
        }
    }

    [Fact]
    public void MenuPlaysAndQuits()
    {
        var menu = new Player("Menu");
        menu.Act("play");
        Assert.Equal("Game | Dia 1 de party | Puntos: 0 | ChaosBar 0 | NormalMusic | [problem] | [calm]", menu.Screen());
        menu = new Player("Menu");
        menu.Act("exit");
        // QuitCalled is static, so it is cleared after each check to let the Escape check and
        // later tests start from false.
        Assert.True(Application.QuitCalled);
        Application.QuitCalled = false;
        menu.Act("esc");
        Assert.True(Application.QuitCalled);
        Application.QuitCalled = false;
    }

    [Fact]
    public void PartyDayGoesOnEvery25Seconds()
    {
        Run(0.02f);
        Assert.Contains("Dia 1 de party", Player.Screen());
        // Day N is expected once (N - 1) * 25 seconds have passed: 25.1 more seconds give day 2,
        // and 75 more, about 100 in all, give day 5.
        Run(25.1f);
        Assert.Contains("Dia 2 de party", Player.Screen());
        Run(75);
        Assert.Contains("Dia 5 de party", Player.Screen());
        Script<GameController>().TotalPoints = 30;
        Run(0.02f);
        Assert.Contains("Puntos: 30", Player.Screen());
    }

    [Fact]
    public void ProblemRaisesChaosUntilClicked()
    {
        var controller = Script<GameController>();
        var problems = Script<Asistente>().TotalProblems;
        Run(15.3f);
        Assert.Single(problems, problem => problem.activeSelf);
        var chaos = controller.ChaosBar.value;
        Run(1);
        Assert.True(controller.ChaosBar.value > chaos);
        Player.Act("problem");
        Assert.DoesNotContain(problems, problem => problem.activeSelf);
        Assert.Equal(10, controller.TotalPoints);
        // With no problem showing, a second click must not score again.
        Player.Act("problem");
        Assert.Equal(10, controller.TotalPoints);
    }

    [Fact]
    public void FixedProblemsMakeTheBossFurious()
    {
        var controller = Script<GameController>();
        // Fixes problems until the first fury, with 130 seconds of party time as a bound so the
        // loop ends even if fury never comes.
        while (controller.FuryCont == 0 && controller.PartyTime < 130)
        {
            Run(15.3f);
            Player.Act("problem");
        }
        Assert.Equal(1, controller.FuryCont);
        controller.FuryCont = 4;
        Run(0.04f);
        Assert.True(controller.FuryActive);
        Assert.True(Script<Asistente>().Fury.activeSelf);
        var chaos = controller.ChaosCont;
        Run(1);
        // Under fury, chaos is expected to grow by about 3 per second, within a tolerance of 2.9
        // to 3.6.
        Assert.InRange(controller.ChaosCont - chaos, 2.9f, 3.6f);
    }

    [Fact]
    public void GandalfKeepsCalmFor4Seconds()
    {
        var controller = Script<GameController>();
        Run(0.02f);
        controller.FuryCont = 5;
        // Sets fury directly so calming can be checked without waiting for problems.
        controller.FuryActive = true;
        Player.Act("calm");
        Assert.EndsWith("GandalfImg | GandalfMusic | [problem] | [calm]", Player.Screen());
        Assert.Equal(0, controller.FuryCont);
        Assert.False(controller.FuryActive);
        Run(4);
        Assert.EndsWith("| NormalMusic | [problem] | [calm]", Player.Screen());
    }

    [Fact]
    public void PartyIsWonAfter150Seconds()
    {
        Run(15.3f);
        Player.Act("problem");
        // 15.3 seconds, the Act's frame and 136 more pass 150 seconds, with the one fixed
        // problem's 10 points carried to the Win screen.
        Run(136);
        Assert.Equal("Win | Tus puntos son: 10 | [menu] | [exit]", Player.Screen());
        Player.Act("menu");
        Assert.Equal("Menu", Player.Scene);
    }

    [Fact]
    public void ChaosAt100LosesTheParty()
    {
        var controller = Script<GameController>();
        controller.TotalPoints = 20;
        controller.ChaosCont = 100;
        Run(0.04f);
        Assert.Equal("End | Tus puntos son: 20 | [menu] | [exit]", Player.Screen());
    }
}
