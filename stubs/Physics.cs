// Stand-in of the Unity engine (3.x scripting API) for running the game's scripts outside Unity; this is not the real engine.
// There is no collision detection: the host reports collisions and triggers by SendMessage.
using System;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse }
	public enum RigidbodyInterpolation { None, Interpolate }
	public enum CollisionDetectionMode { Discrete, Continuous }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezeRotation = 112
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public Vector3 inertiaTensor = Vector3.one;
		public float mass = 1, drag = 0, angularDrag = 0.05f, maxAngularVelocity = 7;
		public bool useGravity = true, isKinematic;
		public RigidbodyConstraints constraints;
		public RigidbodyInterpolation interpolation;
		public CollisionDetectionMode collisionDetectionMode;
		internal Vector3 force, torque, deltaV, deltaW;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce(Vector3 f) => AddForce(f, ForceMode.Force);
		public void AddForce(Vector3 f, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: force += f; break;
				case ForceMode.Acceleration: force += f * mass; break;
				case ForceMode.Impulse: deltaV += f / mass; break;
				default: deltaV += f; break;
			}
		}

		public void AddTorque(Vector3 t) => AddTorque(t, ForceMode.Force);
		public void AddTorque(Vector3 t, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: torque += t; break;
				case ForceMode.Acceleration: torque += Vector3.Scale(t, inertiaTensor); break;
				case ForceMode.Impulse: deltaW += Div(t, inertiaTensor); break;
				default: deltaW += t; break;
			}
		}

		static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x != 0 ? a.x / b.x : 0, b.y != 0 ? a.y / b.y : 0, b.z != 0 ? a.z / b.z : 0);
		static Vector3 Freeze(Vector3 v, RigidbodyConstraints c, RigidbodyConstraints fx, RigidbodyConstraints fy, RigidbodyConstraints fz)
		{
			if ((c & fx) != 0) v.x = 0;
			if ((c & fy) != 0) v.y = 0;
			if ((c & fz) != 0) v.z = 0;
			return v;
		}

		/// <summary>
		/// A plain Euler step with no collision response: colliders, joints, centerOfMass,
		/// interpolation and collisionDetectionMode are never read here. Unity's physics engine
		/// resolves contacts and applies joints.
		/// </summary>
		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				velocity += (force / mass + (useGravity ? Physics.gravity : Vector3.zero)) * dt + deltaV;
				velocity = Freeze(velocity * Mathf.Max(0, 1 - drag * dt), constraints,
					RigidbodyConstraints.FreezePositionX, RigidbodyConstraints.FreezePositionY, RigidbodyConstraints.FreezePositionZ);
				angularVelocity += Div(torque, inertiaTensor) * dt + deltaW;
				angularVelocity = Freeze(angularVelocity * Mathf.Max(0, 1 - angularDrag * dt), constraints,
					RigidbodyConstraints.FreezeRotationX, RigidbodyConstraints.FreezeRotationY, RigidbodyConstraints.FreezeRotationZ);
				if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
				transform.position += velocity * dt;
				float w = angularVelocity.magnitude;
				if (w > 0) transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
			}
			force = torque = deltaV = deltaW = Vector3.zero;
		}
	}

	public class PhysicMaterial : Object
	{
		public float staticFriction = 0.6f, bounciness;
		public PhysicMaterial() { }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public PhysicMaterial sharedMaterial;
	}

	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }
	public class MeshCollider : Collider { public bool convex; }

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
		public Collision(GameObject other, Vector3 normal, Vector3 point)
		{
			gameObject = other;
			contacts = new ContactPoint[] { new ContactPoint { point = point, normal = normal } };
		}
	}

	public struct RaycastHit { }

	public enum ConfigurableJointMotion { Locked, Limited, Free }
	public enum JointProjectionMode { None, PositionOnly }
	public struct SoftJointLimit { public float limit, spring, damper, bounciness; }
	public struct JointSpring { public float spring, damper; }
	public struct JointLimits { public float min, max, minBounce, maxBounce; }

	/// <summary>
	/// Only holds settings, and Rigidbody.Step never reads them, so connected bodies move
	/// independently, whereas Unity's joints constrain them.
	/// </summary>
	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor, axis = Vector3.right;
	}

	public class ConfigurableJoint : Joint
	{
		public ConfigurableJointMotion xMotion = ConfigurableJointMotion.Free, yMotion = ConfigurableJointMotion.Free, zMotion = ConfigurableJointMotion.Free;
		public ConfigurableJointMotion angularXMotion = ConfigurableJointMotion.Free, angularYMotion = ConfigurableJointMotion.Free, angularZMotion = ConfigurableJointMotion.Free;
		public SoftJointLimit linearLimit;
		public JointProjectionMode projectionMode;
		public float projectionDistance = 0.1f, projectionAngle = 5;
	}

	public class HingeJoint : Joint
	{
		public bool useSpring, useLimits;
		public JointSpring spring;
		public JointLimits limits;
	}
}
