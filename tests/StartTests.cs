/*
 * Runs the hosted scene end to end: each test builds a fresh HostScene, drives it through
 * FrameLoop with held input axes, and checks the container wiring, hero movement, the lock and
 * death gates, debuff slowdown and the follower's catch-up.
 */
using NORDEVEX.Host;
using UnityEngine;
using VContainer;
using Xunit;

namespace NORDEVEX.Tests
{
    public class StartTests : SceneTest
    {
        private readonly HostScene scene;

        /// <summary>
        /// The SceneTest base constructor resets FrameLoop before this body runs, so each test gets
        /// a scene built on a zeroed clock.
        /// </summary>
        public StartTests()
        {
            scene = HostScene.Build();
        }

        private class SpeedProbe : DynamicPowerUpResolver
        {
            public override float Resolve(ICharacterStatProvider statProvider, IHeroMovementProvider moveProvider, InstancedItem affected, InstancedItem source)
                => statProvider.MaxHealth + moveProvider.MoveSpeed;

            public override string GetDescription(PowerUpStatID powerUpStatID = PowerUpStatID.None) => "";
        }

        [Fact]
        public void Container_ResolvesEveryService_AndInjectsTheHero()
        {
            var container = CoreLifetimeScope.SharedContainer;
            // One service instance is expected behind several interfaces, so Assert.Same checks
            // identity rather than equality.
            Assert.Same(scene.CharacterService, container.Resolve<ICharacterActor>());
            Assert.Same(scene.CharacterService, container.Resolve<IHeroMovementProvider>());
            Assert.Same(scene.GameService, container.Resolve<IPauseGame>());
            Assert.Same(scene.GameService, container.Resolve<ICursorManager>());

            var probe = ScriptableObject.CreateInstance<SpeedProbe>();
            // No providers are passed, yet 105 is expected: the test relies on this overload to
            // supply the hero's MaxHealth 100 and MoveSpeed 5.
            Assert.Equal(100f + 5f, probe.Resolve(null, null), 3);
        }

        [Fact]
        public void HeroMovement_MovesCameraRelative_SnapsKeyboardAxes_AndClampsToTheLayout()
        {
            // A 0.3 axis still moves 5 units in 50 frames, the same 0.1 per frame the full axis
            // gives below, so the input is snapped to a whole step.
            Hold(0.3f, 0, 50);
            var position = scene.Hero.transform.position;
            // The camera lags behind, so its perspective turns the move a little off the x axis.
            Assert.Equal(5f, position.x, 1);
            Assert.InRange(position.z, -0.3f, 0.3f);
            Assert.True(scene.Hero.transform.forward.x > 0.9f);

            Hold(0, 1, 20);
            // 20 frames at 0.1 per frame move the hero 2 units along z.
            Assert.Equal(position.z + 2f, scene.Hero.transform.position.z, 1);

            Hold(1, 0, 200);
            // 200 frames would carry the hero 20 units, but the layout clamps x at 10.
            Assert.Equal(10f, scene.Hero.transform.position.x, 3);
        }

        [Fact]
        public void HeroMovement_StopsWhileLockedOrDead()
        {
            scene.CharacterService.IsMovementLocked = true;
            Hold(1, 0, 20);
            Assert.Equal(Vector3.zero, scene.Hero.transform.position);

            scene.CharacterService.IsMovementLocked = false;
            scene.CharacterService.IsHeroDead = true;
            Hold(1, 0, 20);
            Assert.Equal(Vector3.zero, scene.Hero.transform.position);
        }

        [Fact]
        public void HeroMovement_SlowedByDebuffs()
        {
            scene.CharacterService.DebuffManager.AddDebuff(DebuffID.Root, 10f);
            Hold(1, 0, 50);
            // At full speed 50 frames reach 5, so 2.5 means Root halves the speed.
            Assert.Equal(2.5f, scene.Hero.transform.position.x, 2);
        }

        [Fact]
        public void Follower_CatchesUpWithTheHero()
        {
            var offset = scene.Follower.offset;
            scene.Hero.transform.position = new Vector3(4, 0, 3);
            FrameLoop.Run(5, HostScene.FrameTime);
            // After 5 frames the follower is part of the way, past 0.5 but short of the hero's x
            // of 4.
            Assert.True(scene.Follower.transform.position.x > 0.5f && scene.Follower.transform.position.x < 4f);
            FrameLoop.Run(200, HostScene.FrameTime);
            // After 200 more frames it sits within a thousandth of the hero's position plus its
            // starting offset.
            Assert.True(Vector3.Distance(new Vector3(4, 0, 3) + offset, scene.Follower.transform.position) < 1e-3f);
        }
    }
}
