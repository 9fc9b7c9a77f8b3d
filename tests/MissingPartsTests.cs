/*
 * Builds a breakable target with countRockDestroy, then sends it nine rockm4 hits; each rock is
 * destroyed on its hit, and the target survives eight hits and is gone after the ninth.
 */
using UnityEngine;
using Xunit;

public class MissingPartsTests : Host
{
    [Fact]
    public void CounterBreaksOnTheNinthRock()
    {
        GameObject target = null;
        Frame.Build(() =>
        {
            target = Scenes.Obj("breakable");
            target.AddComponent<CircleCollider2D>();
            target.AddComponent<countRockDestroy>();
        });
        for (int hit = 1; hit <= 9; hit++)
        {
            GameObject rock = null;
            Frame.Build(() => rock = Scenes.Add<rockm4>("rock").gameObject);
            Frame.Send(rock, "OnTriggerEnter2D", target.GetComponent<Collider2D>());
            Frame.Step();
            Assert.True(rock == null);
            // target != null uses Unity's overloaded equality, so a destroyed target compares
            // equal to null once the step has run.
            Assert.Equal(hit < 9, target != null);
        }
        Assert.Empty(Frame.errors);
    }
}
