/*
 * Runs a built host scene frame by frame to test hero movement: dust and footstep emission,
 * camera-relative steering, scripted runs to a target, keeping the hero in or out of a circle,
 * twin-stick aiming, standing-still detection, mouse look targets and a simplified walker. xUnit
 * builds a new class instance per test, so each test gets a fresh scene. Setting the emitters'
 * distance jitter to zero makes emission spacing exact.
 */
using System.Linq;
using NORDEVEX.Host;
using UnityEngine;
using Xunit;

namespace NORDEVEX.Tests
{
    public class MovementTests : SceneTest
    {
        private readonly HostScene scene;
        private readonly DustTrailEmitter dust;

        public MovementTests()
        {
            scene = HostScene.Build();
            dust = scene.Hero.GetComponent<DustTrailEmitter>();
            HostScene.Set(dust, "emitDistanceJitter", 0f);
            HostScene.Set(scene.Hero.GetComponent<MovementSFXEmitter>(), "emitDistanceJitter", 0f);
        }

        private GameObject[] LiveDust()
            => Object.FindObjectsOfType<GameObject>().Where(g => g.name == "Dust(Clone)").ToArray();

        [Fact]
        public void DustTrail_EmitsEveryUnit_AndReusesPooledDustAfterItsDelay()
        {
            Hold(1, 0, 50);
            var first = LiveDust();
            Assert.Equal(5, first.Length);
            var xs = first.Select(d => d.transform.position.x).OrderBy(x => x).ToArray();
            // Fifty frames of +x input leave 5 dust puffs, each about one unit apart.
            Assert.All(xs.Zip(xs.Skip(1), (a, b) => b - a), step => Assert.InRange(step, 0.99f, 1.11f));

            Hold(0, 0, 55);
            Assert.Empty(LiveDust());
            Hold(1, 0, 10);
            var again = Assert.Single(LiveDust());
            // The single new puff is one of the earlier objects, so it came back from the pool.
            Assert.Contains(again, first);
        }

        [Fact]
        public void DustTrail_WithoutPool_DestroysDustAfterASecond()
        {
            HostScene.Set(dust, "usePool", false);
            Hold(1, 0, 10);
            var made = Assert.Single(LiveDust());
            Hold(0, 0, 50);
            // Unity's == reports a destroyed object as null, so this checks the dust was
            // destroyed.
            Assert.True(made == null);
        }

        [Fact]
        public void MovementSFX_PlaysTheWalkSoundThroughTheActor()
        {
            var log = Logged(() => Hold(0, 1, 50));
            // Fifty frames along z produce 5 walk sounds, the same spacing the dust uses.
            Assert.Equal(5, log.Split('\n').Count(l => l.StartsWith("[audio] hero_walk")));
        }

        [Fact]
        public void Movement_FollowsTheCameraTurnedToLookAlongX()
        {
            // With its speed at zero the follower keeps the pose set here. A yaw of 90 faces +x,
            // so forward input moves the hero along +x.
            HostScene.Set(scene.Follower, "speed", 0f);
            scene.Follower.transform.position = new Vector3(-10, 12, 0);
            scene.Follower.transform.rotation = Quaternion.Euler(50, 90, 0);
            Hold(0, 1, 10);
            var position = scene.Hero.transform.position;
            Assert.True(position.x > 0.9f && Mathf.Abs(position.z) < 0.01f);
        }

        [Fact]
        public void RunToLocation_ReachesTheTarget_BlocksInput_AndCallsBack()
        {
            bool done = false;
            var target = new Vector3(3, 0, 4);
            scene.HeroMovement.RunToLocation(target, Quaternion.Euler(0, 180, 0), 1f, () => done = true, true);
            Hold(1, 0, 25);
            Assert.False(done);
            Assert.True(scene.HeroMovement.MovingToDefinedLocation);
            Assert.True(scene.Hero.GetComponent<Rigidbody>().isKinematic);
            // Midway through the run the hero is about halfway to the target, kinematic, and
            // ignoring the held +x input.
            Assert.True(Vector3.Distance(target * 0.5f, scene.Hero.transform.position) < 0.05f);

            Hold(0, 0, 60);
            Assert.True(done);
            Assert.False(scene.HeroMovement.MovingToDefinedLocation);
            Assert.False(scene.Hero.GetComponent<Rigidbody>().isKinematic);
            // At the end the callback has fired, physics is back, the Preview flag is set on the
            // animator, and both position and facing match the target.
            Assert.True(scene.Hero.GetComponent<Animator>().GetBool("Preview"));
            Assert.True(Vector3.Distance(target, scene.Hero.transform.position) < 1e-3f);
            Assert.True(Quaternion.Angle(Quaternion.Euler(0, 180, 0), scene.Hero.transform.rotation) < 0.1f);

            // A callback that starts the next run keeps input blocked for it.
            scene.HeroMovement.RunToLocation(Vector3.zero, Quaternion.identity, 1f, () => scene.HeroMovement.RunToLocation(target, Quaternion.identity, 1f, null));
            // Eighty-five frames cover the first run and part of the second, so input is still
            // blocked.
            Hold(1, 0, 85);
            Assert.True(scene.HeroMovement.MovingToDefinedLocation);
        }

        [Fact]
        public void DenySpaceAndClampWithinSpace_KeepTheHeroOnTheCircle()
        {
            var hero = scene.Hero.transform;
            hero.position = new Vector3(1, 0.5f, 0);
            scene.HeroMovement.DenySpace(Vector3.zero, 3);
            // The hero at distance 1 is pushed out to the radius-3 edge, with y dropped to 0. A
            // smaller radius, already satisfied, leaves it where it is.
            Assert.True(Vector3.Distance(new Vector3(3, 0, 0), hero.position) < 1e-4f);
            scene.HeroMovement.DenySpace(Vector3.zero, 2);
            Assert.True(Vector3.Distance(new Vector3(3, 0, 0), hero.position) < 1e-4f);

            hero.position = new Vector3(0, 1, 8);
            FrameLoop.Step(0.5f);
            scene.HeroMovement.ClampWithinSpace(Vector3.zero, 4, 2);
            // From z 8, outside radius 4, the clamp moves the hero to z 7, not onto the edge at 4,
            // and drops y. Inside radius 10 nothing moves.
            Assert.True(Vector3.Distance(new Vector3(0, 0, 7), hero.position) < 1e-4f);
            scene.HeroMovement.ClampWithinSpace(Vector3.zero, 10, 2);
            Assert.True(Vector3.Distance(new Vector3(0, 0, 7), hero.position) < 1e-4f);
        }

        [Fact]
        public void TwinStick_FacesTheAimAndStrafes()
        {
            scene.GameService.CharacterControlMode = CharacterControlMode.TwinStick;
            // Far ahead, so the aim stays square to the sideways run.
            scene.CharacterService.CurrentAimingTarget = new Vector3(0, 0, 500);
            var animator = scene.Hero.GetComponent<Animator>();
            Hold(1, 0, 30);
            Assert.True(scene.Hero.transform.forward.z > 0.95f);
            // Running along +x while facing +z reads as purely sideways: VelX 1, VelZ 0.
            Assert.Equal(1f, animator.GetFloat("VelX"), 1);
            Assert.Equal(0f, animator.GetFloat("VelZ"), 1);

            // When the two direction arguments match, the motion reads as straight ahead: VelZ 1.
            HeroMovement.CalcMovementVelocity(Vector3.zero, Vector3.right, Vector3.right, out var velX, out var velZ, out _);
            Assert.Equal(0f, velX, 4);
            Assert.Equal(1f, velZ, 4);
        }

        [Fact]
        public void Stationary_AccelerationAndRigidbodyVelocity()
        {
            var body = scene.Hero.GetComponent<Rigidbody>();
            Assert.True(scene.HeroMovement.IsStationary);
            Hold(1, 0, 10);
            Assert.False(scene.HeroMovement.IsStationary);
            Assert.True(scene.HeroMovement.AccelerationTimer > 0.1f);
            Hold(0, 1, 1);
            // One frame of input on the other axis resets the acceleration timer to 0.
            Assert.Equal(0f, scene.HeroMovement.AccelerationTimer);

            body.velocity = new Vector3(3, 0, 0);
            Hold(0, 0, 6);
            Assert.True(scene.HeroMovement.IsStationary);
            // Six idle frames zero an outside velocity of 3 and mark the hero stationary.
            Assert.Equal(Vector3.zero, body.velocity);
        }

        [Fact]
        public void LookTarget_IsTheMouseRayOnTheGround()
        {
            var camera = Camera.main;
            Input.SetMousePosition(new Vector3(700, 300, 0));
            var point = scene.HeroMovement.GetCurrentLookTargetWorldPosition();
            // The mouse ray hits the ground at y = 0 and projects back to the same pixel.
            Assert.Equal(0f, point.y);
            var back = camera.WorldToScreenPoint(point);
            Assert.Equal(700f, back.x, 1);
            Assert.Equal(300f, back.y, 1);

            Input.SetMousePosition(new Vector3(700, 1079, 0));
            // With the mouse near the top and the camera tilted up, the ray misses the ground, and
            // the target falls back to one unit ahead of the hero.
            camera.transform.rotation = Quaternion.Euler(-30, 0, 0);
            var ahead = scene.Hero.transform.position + scene.Hero.transform.forward;
            Assert.True(Vector3.Distance(ahead, scene.HeroMovement.GetCurrentLookTargetWorldPosition()) < 1e-4f);
        }

        [Fact]
        public void HeroMovementSimplified_MovesCameraRelativeAndRuns()
        {
            var walker = new GameObject("Walker");
            walker.AddComponent<Rigidbody>();
            var animator = walker.AddComponent<Animator>();
            // The animator field is set by reflection, because the walker is built by hand.
            HostScene.Set(walker.AddComponent<HeroMovementSimplified>(), "animator", animator);
            walker.transform.position = scene.Follower.transform.position + scene.Follower.transform.forward * 14;
            walker.transform.position = new Vector3(walker.transform.position.x, 0, walker.transform.position.z);
            var start = walker.transform.position;
            // The hero is switched off so the walker alone responds to input.
            scene.Hero.gameObject.SetActive(false);
            Hold(0, 1, 50);
            // Fifty frames of forward input move the walker 4 units along z; Run turns off one
            // frame after the input stops.
            Assert.Equal(4f, walker.transform.position.z - start.z, 1);
            Assert.True(animator.GetBool("Run"));
            Hold(0, 0, 1);
            Assert.False(animator.GetBool("Run"));

            HostScene.Set(scene.Follower, "speed", 0f);
            var camera = scene.Follower.transform;
            // Turning the frozen camera to face +x makes the same forward input move the walker
            // along +x.
            camera.rotation = Quaternion.Euler(50, 90, 0);
            camera.position = walker.transform.position - camera.forward * 14;
            start = walker.transform.position;
            Hold(0, 1, 50);
            Assert.Equal(4f, walker.transform.position.x - start.x, 1);
        }
    }
}
