// Stand-in for UnityEngine.Animator: it keeps its parameters and IK goals; nothing is posed.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Animator : Behaviour {
        [NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        [NonSerialized] readonly Dictionary<AvatarIKGoal, Vector3> ikPositions = new Dictionary<AvatarIKGoal, Vector3>();
        [NonSerialized] readonly Dictionary<string, float> ikWeights = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) ? (float)v : 0;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) => ikWeights["p" + goal] = value;
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) => ikWeights["r" + goal] = value;
        public void SetIKPosition(AvatarIKGoal goal, Vector3 position) => ikPositions[goal] = position;
        public void SetIKRotation(AvatarIKGoal goal, Quaternion rotation) {
        }
        public Vector3 GetIKPosition(AvatarIKGoal goal) => ikPositions.TryGetValue(goal, out Vector3 v) ? v : Vector3.zero;
    }
}
