using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class Scratch20
{
    readonly ITestOutputHelper o;
    public Scratch20(ITestOutputHelper o) { this.o = o; }

    void Run(InputFile input, int frames) { for (int i = 0; i < frames; i++) { input.Feed(); EngineLoop.Tick(); } }

    [Fact]
    public void Walk()
    {
        string f = Path.Combine(Path.GetTempPath(), "in20.txt");
        int s = 264;
        File.WriteAllText(f, $"{s} key down S\n{s} key down D\n{s+60} key up D\n{s+110} key up S\n{s+112} key down Tab\n{s+113} key up Tab\n" +
            string.Join("", Enumerable.Range(0, 8).Select(i => $"{s+120+i*20} key down J\n{s+121+i*20} key up J\n")));
        BattleTests.EnterTown();
        GameObject.Find("Main Camera").SetActive(false);
        var input = new InputFile(f);
        var actor = BattleClientBase.GetActor();
        var wolves = BattleClientBase.GetAllUnits().Values.OfType<ComAIMonster>().ToList();
        o.WriteLine($"frame {Time.frameCount} actor {actor.ZUnit.X},{actor.ZUnit.Y}");
        Run(input, 31);
        o.WriteLine($"frame {Time.frameCount} actor {actor.ZUnit.X},{actor.ZUnit.Y}");
        Run(input, 61);
        o.WriteLine($"frame {Time.frameCount} actor {actor.ZUnit.X},{actor.ZUnit.Y}");
        Run(input, 22);
        o.WriteLine($"frame {Time.frameCount} actor {actor.ZUnit.X},{actor.ZUnit.Y} target {actor.Target.TargetId} wolves {string.Join(",", wolves.Select(w => w.ZUnit.ObjectID + ":" + w.ZUnit.HP + ":" + w.ZUnit.X + "/" + w.ZUnit.Y))}");
        for (int i = 0; i < 10; i++)
        {
            Run(input, 20);
            o.WriteLine($"frame {Time.frameCount} state {actor.CurActorState?.GetType().Name} target {actor.Target.TargetId} wolves {string.Join(",", wolves.Select(w => w.ZUnit.HP + ":" + w.State + ":" + (w.GameObject != null)))} numbers {Object.FindObjectsOfType<BattleNumber>().Length} units {BattleClientBase.GetAllUnits().Count}");
        }
        Run(input, 60);
        o.WriteLine($"frame {Time.frameCount} wolves {string.Join(",", wolves.Select(w => w.ZUnit.HP + ":" + w.State + ":" + (w.GameObject != null)))} units {BattleClientBase.GetAllUnits().Count}");
    }
}
