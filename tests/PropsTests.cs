using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class PropsTests : Host
{
    readonly ITestOutputHelper o;
    public PropsTests(ITestOutputHelper o) { this.o = o; }

    [Fact]
    public void Scratch()
    {
        GameObject f = null;
        Frame.Build(() =>
        {
            var m = Scenes.Obj("mastergame");
            m.AddComponent<gamechooser>();
            f = (GameObject)UnityEngine.Object.Instantiate(Scenes.Fighter(false));
            f.SetActive(true);
        });
        Frame.Run(0.5f);
        foreach (var e in Frame.errors.Take(5)) o.WriteLine(e.ToString().Split('\n')[0] + " | " + e.StackTrace?.Split('\n').FirstOrDefault());
        o.WriteLine("errors " + Frame.errors.Count + " vel " + f.GetComponent<Rigidbody2D>().velocity + " pos " + f.transform.position);
    }
}
