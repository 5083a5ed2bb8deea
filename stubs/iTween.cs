// A small working replacement for the iTween tweening plug-in, with what the game's scripts call:
// Hash, MoveBy and LoopType. The moves of an object run side by side in one component that the
// stand-in's frame loop updates; the motion is linear.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }

    readonly List<Move> moves = new List<Move>();

    /// <summary>A table from alternating names and values.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Starts moving the object by "x", "y" and "z" over "time" seconds (1 by default), looping as "looptype" says.</summary>
    public static void MoveBy(GameObject target, Hashtable args)
    {
        var tweens = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tweens.moves.Add(new Move
        {
            amount = new Vector3(Number(args, "x", 0f), Number(args, "y", 0f), Number(args, "z", 0f)),
            time = Number(args, "time", 1f),
            loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none
        });
    }

    static float Number(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    void Update()
    {
        foreach (var move in moves)
        {
            float before = move.Share();
            move.elapsed += Time.deltaTime;
            transform.position = transform.position + move.amount * (move.Share() - before);
        }
        moves.RemoveAll(move => move.loop == LoopType.none && move.elapsed >= move.time);
    }

    class Move
    {
        public Vector3 amount;
        public float time, elapsed;
        public LoopType loop;

        /// <summary>How much of the move stands done.</summary>
        public float Share()
        {
            float f = elapsed / time;
            if (loop == LoopType.none) return Math.Min(f, 1f);
            if (loop == LoopType.loop) return f - (float)Math.Floor(f);
            f %= 2f;
            return f <= 1f ? f : 2f - f;
        }
    }
}
