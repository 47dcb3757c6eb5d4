/*
 * Runs a hero from a freshly built host scene through dying, reviving, immunity, hit colours,
 * fading, light tweens and flashing. Time advances by stepping frames by hand. Results are checked
 * on the body renderer's material, the camera, spawned effect objects and the character service.
 * The constructor forces the game state to NORMAL before the scene is built, so every test starts
 * from the same state. Sounds and events are checked as names in the text captured by Logged.
 */
using System.Collections;
using System.Linq;
using NORDEVEX.FSM;
using NORDEVEX.Host;
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;

namespace NORDEVEX.Tests
{
    public class HeroTests : SceneTest
    {
        private readonly HostScene scene;
        private readonly Hero hero;
        /// <summary>
        /// The first MeshRenderer under the hero; every material check in these tests reads this
        /// renderer.
        /// </summary>
        private readonly MeshRenderer body;

        public HeroTests()
        {
            // The state is reset before the scene is built, so a test that ended in DEAD cannot
            // affect the next one.
            GameStateMachine.Instance.ForceChangeState(StateID.NORMAL);
            scene = HostScene.Build();
            hero = scene.Hero;
            body = hero.GetComponentInChildren<MeshRenderer>();
        }

        /// <summary>The body's own material instance, once the hero has written to it.</summary>
        private Material Mat => body.sharedMaterial;

        /// <summary>
        /// Advances the scene by the given number of seconds, in frames of HostScene.FrameTime.
        /// </summary>
        private static void Run(float seconds) => FrameLoop.RunSeconds(seconds, HostScene.FrameTime);

        [Fact]
        public void Die_FallsWithDustShakeAndSound_CompletesAfterTimeDeath_WhileTheCameraHolds()
        {
            // Seeding Unity's random generator makes the shake pattern repeat between runs.
            UnityEngine.Random.InitState(1);
            HostScene.Set(hero, "falldownShakeType", ShakeType.Extreme);
            // A yaw of 90 degrees turns the hero's forward direction to +x. The dust check below
            // expects the dust at (1, 0, 0), along that direction.
            hero.transform.rotation = Quaternion.Euler(0, 90, 0);
            var camera = scene.Follower.transform;
            // The camera position before the fall is the reference for measuring the shake and for
            // checking that the camera holds still.
            var cameraAt = camera.position;
            bool done = false;
            // Wraps Die so the test can see when that coroutine has finished.
            IEnumerator Watch() { yield return hero.StartCoroutine(hero.Die()); done = true; }

            float shake = 0;
            var log = Logged(() =>
            {
                hero.StartCoroutine(Watch());
                // Steps 15 frames by hand, keeping the largest distance the camera moves from its
                // starting point.
                for (int i = 0; i < 15; i++)
                {
                    FrameLoop.Step(HostScene.FrameTime);
                    shake = Mathf.Max(shake, Vector3.Distance(cameraAt, camera.position));
                }
            });
            Assert.True(hero.IsDie && !hero.IsRevive && hero.GetComponent<Animator>().GetBool("Death"));
            Assert.Contains("hero_falldown", log);
            // The configured Extreme shake, not Normal's 0.1 at most.
            Assert.True(shake > 0.1f);
            var dust = GameObject.Find("FalldownDust(Clone)");
            Assert.True(Vector3.Distance(new Vector3(1, 0, 0), dust.transform.position) < 1e-4f);

            // The hero is moved after falling; the camera check below expects the camera to stay
            // at its old position rather than follow.
            hero.transform.position = new Vector3(5, 0, 5);
            Run(1.6f);
            // After the 15 frames plus 1.6 seconds, Die must still be running. The next 0.3
            // seconds finish it, and by then the dust object has been destroyed.
            Assert.False(done);
            Assert.True(dust != null && Vector3.Distance(cameraAt, camera.position) < 1e-4f);
            Run(0.3f);
            // Unity's overloaded equality makes a destroyed object compare equal to null, which is
            // why the dust check works.
            Assert.True(done && hero.IsDie && dust == null);
        }

        [Fact]
        public void StartRevive_SlowsTimeAndSpawnsVfx_ThenRestoresHealthFlagsStateAndTime()
        {
            var animator = hero.GetComponent<Animator>();
            var service = scene.CharacterService;
            hero.Initialize(3f, Color.red);
            hero.StartCoroutine(hero.Die());
            // Gives Die enough time to finish before the test sets up the dead state.
            Run(2.1f);
            // Sets every death and revive flag and the DEAD state, so the test can see revive
            // clear each one.
            service.Health = 0;
            service.IsHeroDead = service.IsMovementLocked = service.IsReviving = service.IsHeroReviving = true;
            GameStateMachine.Instance.ForceChangeState(StateID.DEAD);
            int events = 0;
            // A health update adds 1 and a revive update adds 10. The final total of 11 means each
            // event fired exactly once.
            service.eventCharacterHealthUpdated += () => events++;
            service.eventCharacterReviveUpdated += () => events += 10;

            var log = Logged(() =>
            {
                hero.StartCoroutine(hero.StartRevive());
                // A second call while reviving ends at once, so the speed is not raised twice.
                hero.StartCoroutine(hero.StartRevive());
                // Partway through the revive, the animator should run at speed 10 and the game
                // timescale multiplier should be 0.1.
                Run(0.35f);
                Assert.True(hero.IsRevive && hero.IsDie);
                Assert.Equal(10f, animator.speed);
                Assert.Equal(0.1f, scene.GameService.TimescaleMultiplier, 4);
                Assert.True(GameObject.Find("ReviveVFX(Clone)") != null);
                Run(0.2f);
            });
            Assert.Contains("hero_start_revive", log);
            // Removing the start sound's name first makes sure "hero_revive" was really logged,
            // not just found inside "hero_start_revive".
            Assert.Contains("hero_revive", log.Replace("hero_start_revive", ""));
            Assert.False(hero.IsRevive || hero.IsDie);
            Assert.Equal(1f, animator.speed);
            Assert.Equal(1f, scene.GameService.TimescaleMultiplier);
            // After the revive, health is expected to be back at 50.
            Assert.Equal(50f, service.Health);
            Assert.Equal(11, events);
            Assert.False(service.IsHeroDead || service.IsMovementLocked || service.IsReviving || service.IsHeroReviving);
            Assert.Equal(StateID.NORMAL, GameStateMachine.Instance.CurrentStateID);
            // The revive ends by making the hero invulnerable, with the emission-noise keyword on.
            Assert.True(hero.IsInvulnerability && Mat.IsKeywordEnabled("_ENABLEEMISSIONNOISE"));
        }

        [Fact]
        public void Immunity_DrivesNoiseThenFlicker_AShorterOneNeverCuts_AndEndsOff()
        {
            // Five seconds of immunity with the noise effect turns the emission-noise keyword on
            // right away.
            hero.SetImmunity(5f, true);
            Assert.True(Mat.IsKeywordEnabled("_ENABLEEMISSIONNOISE"));
            Run(1f);
            Assert.Equal(0.2f, Mat.GetFloat("_NoiseEmissionPower"), 3);
            Assert.Equal(0f, Mat.GetFloat("_IsEmissionNoiseEnding"));

            // A one-second immunity arrives while the five-second one is still running. At 3.9
            // seconds in, the hero is still invulnerable and the material shows flicker 0.6 with
            // the ending flag set. By 5.1 seconds, both immunity and the keyword are off.
            hero.SetImmunity(1f, false);
            Run(2.9f);
            Assert.Equal(0.6f, Mat.GetFloat("_FlickerValue"), 3);
            Assert.Equal(1f, Mat.GetFloat("_IsEmissionNoiseEnding"));
            Assert.True(hero.IsInvulnerability && Mat.IsKeywordEnabled("_ENABLEEMISSIONNOISE"));
            Run(1.2f);
            Assert.False(hero.IsInvulnerability || Mat.IsKeywordEnabled("_ENABLEEMISSIONNOISE"));

            // A four-second immunity followed at once by a zero-second one is expected to leave
            // the hero not invulnerable.
            hero.SetImmunity(4f, false);
            hero.SetImmunity(0f, false);
            Assert.False(hero.IsInvulnerability);
            // Permanent immunity makes the hero invulnerable without any timed immunity running.
            hero.PermanentImmunity = true;
            Assert.True(hero.IsInvulnerability);
        }

        [Fact]
        public void Hit_StepsTheMainColourThroughHitEmissions()
        {
            // Three hit steps: red for 0.1 seconds, green for 0.2, blue for 0.1.
            HostScene.Set(hero, "hitEmissions", new[]
            {
                new HitEmission { emission = Color.red, duration = 0.1f },
                new HitEmission { emission = Color.green, duration = 0.2f },
                new HitEmission { emission = Color.blue, duration = 0.1f },
            });
            hero.OnTakeDamage?.Invoke(10f);
            Assert.Equal(Color.red, Mat.GetColor("_MainColor"));
            // At 0.12 seconds the red step has ended, so the colour is green. At 0.26 seconds
            // green is still running, since it lasts until 0.3. At 0.32 seconds the colour is
            // blue.
            Run(0.12f);
            Assert.Equal(Color.green, Mat.GetColor("_MainColor"));
            Run(0.14f);
            Assert.Equal(Color.green, Mat.GetColor("_MainColor"));
            Run(0.06f);
            Assert.Equal(Color.blue, Mat.GetColor("_MainColor"));
        }

        [Fact]
        public void FadeThenShow_TwiceInARow_UsesTransparentCopies_AndKeepsTheOriginals()
        {
            // Sets _Surface to 1 on the transparent template. The faded copies are expected to
            // show 1, while the original material keeps 0, as the last check confirms.
            Resources.Load<Material>("Materials/Mat_UberCharacterTransparent").SetFloat("_Surface", 1);
            var texture = new Texture2D(2, 2);
            // The texture is set before fading, so each transparent copy must carry the same
            // texture instance.
            hero.SetMaterialProperty("_MainTex", texture);
            var original = body.sharedMaterial;
            int calls = 0;
            for (int round = 1; round <= 2; round++)
            {
                hero.FadeCharacter(() => calls++);
                // 0.32 seconds is enough for the fade to reach alpha 0 on the copy.
                Run(0.32f);
                var faded = body.sharedMaterial;
                Assert.NotSame(original, faded);
                Assert.Equal(0f, faded.GetFloat("_Alpha"));
                Assert.Equal(1f, faded.GetFloat("_Surface"));
                Assert.Same(texture, faded.GetTexture("_MainTex"));

                hero.ShowCharacter(() => calls++);
                Run(0.32f);
                Assert.Same(original, body.sharedMaterial);
                // Showing the hero puts the original material back and destroys the faded copy, so
                // the copy compares equal to null.
                Assert.True(original != null && faded == null);
                // Both the fade callback and the show callback run once per round, which gives 2
                // calls per round.
                Assert.Equal(2 * round, calls);
            }
            Assert.Equal(0f, original.GetFloat("_Surface"));
        }

        [Fact]
        public void LightTweens_AndInitializationAndSetters_ReachEveryRenderer()
        {
            var light = hero.GetComponentInChildren<Light>();
            hero.FadeLight();
            Run(0.2f);
            // After 0.2 seconds the light fade has started but not finished, so the intensity is
            // between 0.01 and 0.99.
            Assert.InRange(light.intensity, 0.01f, 0.99f);
            // Showing completes the fade first.
            hero.ShowLight();
            Assert.Equal(0f, light.intensity);
            // Starting from 0, the show tween reaches full intensity within 0.4 seconds.
            Run(0.4f);
            Assert.Equal(1f, light.intensity);

            // A cape with a skinned renderer and two materials is added before
            // PostEnterGameInitialization. The loop below expects its materials to get the same
            // writes as the body's.
            var cape = new GameObject("Cape");
            cape.transform.SetParent(hero.transform, false);
            var skinned = cape.AddComponent<SkinnedMeshRenderer>();
            skinned.sharedMaterials = new[] { new Material(Shader.Find("Uber/Character")), new Material(Shader.Find("Uber/Character")) };
            hero.PostEnterGameInitialization();
            hero.Initialize(2f, Color.red);
            // Logged only captures output here; the result is ignored.
            Logged(() => hero.SetMaterialKeyword(new LocalKeyword(Shader.Find("Uber/Character"), "_RIM"), true));
            var shader = Shader.Find("Uber/Dissolve");
            hero.SetShaderMaterial(shader);
            // Every material on the body and the cape must have the keywords, flicker lifetime,
            // colour and shader that were just set.
            foreach (var mat in body.sharedMaterials.Concat(skinned.sharedMaterials))
            {
                Assert.True(mat.IsKeywordEnabled("_EMISSION") && mat.IsKeywordEnabled("_RIM"));
                Assert.Equal(1f, mat.GetFloat("_FlickerLifetime"));
                Assert.Equal(Color.red, mat.GetColor("_MainColor"));
                Assert.Same(shader, mat.shader);
            }
        }

        [Fact]
        public void HeroFlash_WritesTheFlashForItsDuration_ThenTheNegate_AndStops()
        {
            var flash = hero.gameObject.AddComponent<HeroFlash>();
            flash.flashColor = Color.red;
            flash.flashNegateColor = Color.blue;
            flash.flashDuration = 0.1f;
            flash.Flash();
            Assert.Equal(Color.red, Mat.GetColor("_MainColor"));
            Assert.Equal(1f, Mat.GetFloat("_Flash"));
            // The flash lasts 0.1 seconds, so at 0.06 seconds the colour is still red. At 0.12
            // seconds the negate colour, blue, has been written and _Flash is back to 0.
            Run(0.06f);
            Assert.Equal(Color.red, Mat.GetColor("_MainColor"));
            Run(0.06f);
            Assert.Equal(Color.blue, Mat.GetColor("_MainColor"));
            Assert.Equal(0f, Mat.GetFloat("_Flash"));

            // Stopping right after starting writes the negate colour and clears _Flash
            // immediately, with no frames run.
            flash.Flash();
            flash.StopFlash();
            Assert.Equal(Color.blue, Mat.GetColor("_MainColor"));
            Assert.Equal(0f, Mat.GetFloat("_Flash"));
        }
    }
}
