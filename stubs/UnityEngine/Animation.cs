// Stand-in for UnityEngine's animation (Unity is not rebuilt): clips of curves on localPosition.x/y/z
// evaluated while they play, and animation events sent to the object at their time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float slope = (valueEnd - valueStart) / (timeEnd - timeStart);
            Keyframe a = new Keyframe(timeStart, valueStart), b = new Keyframe(timeEnd, valueEnd);
            a.outTangent = b.inTangent = slope;
            return new AnimationCurve(a, b);
        }

        /// <summary>Gives key index the slope of the line through its neighbours.</summary>
        public void SmoothTangents(int index, float weight)
        {
            // The weight argument is ignored in this stub, unlike Unity, where it weights the
            // smoothing of the tangents.
            Keyframe before = keys[Math.Max(0, index - 1)], after = keys[Math.Min(keys.Length - 1, index + 1)];
            float slope = after.time > before.time ? (after.value - before.value) / (after.time - before.time) : 0;
            keys[index].inTangent = keys[index].outTangent = slope;
        }

        public float Evaluate(float time)
        {
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                Keyframe a = keys[i - 1], b = keys[i];
                if (time > b.time) continue;
                float dt = b.time - a.time, t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
                return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent
                    + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * dt * b.inTangent;
            }
            return keys[keys.Length - 1].value;
        }

        public float length { get { return keys[keys.Length - 1].time; } }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        internal readonly Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

        /// <summary>
        /// This stub ignores relativePath and type, keys curves by property name alone and plays
        /// only localPosition.x, y and z. Unity binds each curve to the given path and component
        /// type and can animate other properties.
        /// </summary>
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { curves[propertyName] = curve; }
        public void AddEvent(AnimationEvent evt) { events.Add(evt); }

        public float length
        {
            get
            {
                float l = 0;
                foreach (AnimationCurve c in curves.Values) l = Math.Max(l, c.length);
                foreach (AnimationEvent e in events) l = Math.Max(l, e.time);
                return l;
            }
        }
    }

    public class Animation : Behaviour
    {
        /// <summary>The default clip, which Play() plays.</summary>
        public AnimationClip clip;
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        AnimationClip playing;
        float time;

        public bool isPlaying { get { return playing != null; } }
        public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
        public bool Play() { return Start(clip); }
        public bool Play(string animation) { AnimationClip c; return clips.TryGetValue(animation, out c) && Start(c); }

        bool Start(AnimationClip c)
        {
            playing = c;
            time = -1;
            return c != null;
        }

        /// <summary>Moves the playing clip on by a frame: events passed are sent, curves written.</summary>
        internal void Advance(float deltaTime)
        {
            AnimationClip c = playing;
            float from = time, to = Math.Min(time < 0 ? 0 : time + deltaTime, c.length);
            time = to;
            Vector3 p = transform.localPosition;
            AnimationCurve curve;
            if (c.curves.TryGetValue("localPosition.x", out curve)) p.x = curve.Evaluate(to);
            if (c.curves.TryGetValue("localPosition.y", out curve)) p.y = curve.Evaluate(to);
            if (c.curves.TryGetValue("localPosition.z", out curve)) p.z = curve.Evaluate(to);
            transform.localPosition = p;
            if (to >= c.length) playing = null;
            foreach (AnimationEvent e in c.events)
                if (e.time > from && e.time <= to) gameObject.SendMessage(e.functionName, null, SendMessageOptions.DontRequireReceiver);
        }
    }
}
