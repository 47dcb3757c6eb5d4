/*
 * Moves a character on the ground plane from the input axes so that "up" input follows the
 * camera's screen-up direction. Each Update reads both axes and snaps them to -1, 0 or 1. It
 * scales diagonals to unit length, rotates the result by the angle from GetDirectionOffset, moves
 * the transform, turns it toward the input and sets the animator's Run flag. FixedUpdate clears
 * the Rigidbody's velocity, so position changes come only from those transform writes. Awake must
 * run first, since it caches the Rigidbody and Camera.main used later.
 */
using UnityEngine;

public class HeroMovementSimplified : MonoBehaviour
{
    [SerializeField] private Animator animator;

    [SerializeField]
    private float speedRotate = 3f;

    [SerializeField]
    private float speed = 4;

    private Rigidbody rg;
    private Camera _lookCamera;

    private void Awake()
    {
        rg = GetComponent<Rigidbody>();

        _lookCamera = Camera.main;
    }

    /// <summary>
    /// 同じY位置を仮定した場合の、「プレイヤの位置から見た画面上方向の地面上の方向」と「ワールドのZ+方向」を角度で返す
    /// </summary>
    public float GetDirectionOffset()
    {
        var lookCamera = _lookCamera;

        var playerPosition = transform.position.ToPinnedY();
        // Projects the flattened player position to the screen and moves a quarter of the screen
        // height upward; the projected depth in z is kept for the fallback below.
        var basePosition = lookCamera.WorldToScreenPoint(playerPosition) + new Vector3(0, Screen.height * 0.25f);
        // カメラで回転しているときにずれないように補正する
        var pinnedScreenMousePosition = Vector3.zero;
        var pinnedBackPosition = playerPosition + new Vector3(0, 0, 2);

        // A ray through that screen point hits the y = 0 plane at a ground point lying screen-up
        // from the player.
        var ray = lookCamera.ScreenPointToRay(basePosition);
        // y = 0の平面との交点を求める
        if (_raycastPlane.Raycast(ray, out var distance))
        {
            pinnedScreenMousePosition = ray.GetPoint(distance).ToPinnedY();
        }
        else
        {
            // If the ray misses the plane, for example when it runs parallel to it, the screen
            // point is unprojected at the player's depth instead.
            pinnedScreenMousePosition = lookCamera.ScreenToWorldPoint(basePosition).ToPinnedY();
        }

        var screenUpDirection = (pinnedScreenMousePosition - playerPosition).normalized;
        var forwardDirection = (pinnedBackPosition - playerPosition).normalized;
        // Angle from screen-up to world +Z around Y; for example, a camera yawed so screen-up is
        // +X gives -90, and Update's rotation by +90 then sends vertical input toward +X.
        return Vector3.SignedAngle(screenUpDirection, forwardDirection, Vector3.up);
    }


    private void FixedUpdate()
    {
        // Any velocity from physics is cleared every step, so collisions do not leave the body
        // drifting.
        if (rg.velocity.magnitude > 0)
        {
            rg.velocity = Vector3.zero;
        }
    }

    /// <summary>
    /// Plane through the origin with an up normal, which is the y = 0 ground used by
    /// GetDirectionOffset.
    /// </summary>
    private Plane _raycastPlane = new Plane(Vector3.up, Vector3.zero);

    /// <summary>
    /// Any positive value becomes 1 and any negative value becomes -1, with 0 kept, so an analog
    /// 0.3 counts as full input.
    /// </summary>
    static void Remap(ref float value)
    {
        if (value > 0)
        {
            value = 1;
        }
        if (value < 0)
        {
            value = -1;
        }
    }
    /// <summary>
    /// Gives the same direction as the first half of Update, with no camera offset applied.
    /// </summary>
    public static Vector3 Movement()
    {
        bool useRawInput = true;
        float horizontalSpeed = useRawInput ? Input.GetAxisRaw("Horizontal") : Input.GetAxis("Horizontal");
        float verticalSpeed = useRawInput ? Input.GetAxisRaw("Vertical") : Input.GetAxis("Vertical");
        Remap(ref horizontalSpeed);
        Remap(ref verticalSpeed);
        var position = Vector3.zero;

        var directionNormal = Vector3.Normalize(new Vector3(horizontalSpeed, 0, verticalSpeed));
        float magnitude = Mathf.Sqrt((horizontalSpeed * horizontalSpeed) + (verticalSpeed * verticalSpeed));
        if (magnitude > 0f)
        {
            // After Remap each axis is -1, 0 or 1, so a single axis stays 1 and a diagonal becomes
            // 1/√2 ≈ 0.707 per axis, keeping the length at 1.
            horizontalSpeed = (horizontalSpeed * Mathf.Abs(horizontalSpeed)) / magnitude;
            verticalSpeed = (verticalSpeed * Mathf.Abs(verticalSpeed)) / magnitude;
        }
        position += Vector3.forward * verticalSpeed;
        position += Vector3.right * horizontalSpeed;

        return position;
    }


    private void Update()
    {
        bool useRawInput = true;
        float horizontalSpeed = useRawInput ? Input.GetAxisRaw("Horizontal") : Input.GetAxis("Horizontal");
        float verticalSpeed = useRawInput ? Input.GetAxisRaw("Vertical") : Input.GetAxis("Vertical");
        Remap(ref horizontalSpeed);
        Remap(ref verticalSpeed);
        var position = Vector3.zero;

        bool keepOriginalSpeed = true;
        var direction = new Vector3(horizontalSpeed, 0, verticalSpeed);
        var directionNormal = Vector3.Normalize(direction);
        float magnitude = Mathf.Sqrt((horizontalSpeed * horizontalSpeed) + (verticalSpeed * verticalSpeed));
        if (magnitude > 0f)
        {
            horizontalSpeed = (horizontalSpeed * Mathf.Abs(horizontalSpeed)) / magnitude;
            verticalSpeed = (verticalSpeed * Mathf.Abs(verticalSpeed)) / magnitude;
        }
        position += Vector3.forward * verticalSpeed;
        position += Vector3.right * horizontalSpeed;

        var offset = GetDirectionOffset();
        // Turns the input by -offset so that vertical input points screen-up.
        position = Quaternion.Euler(0, -offset, 0) * position;

        var currentPosition = this.transform.position;
        // 正しい移動方向
        var positionForDirection = currentPosition + position;

        // 移動する方向
        var newPositionAngleTwoInputAxes = currentPosition + position * this.speed;

        // 入力を90度にした時
        if (keepOriginalSpeed)
        {
            float x90 = 0;
            float z90 = 0;

            if (horizontalSpeed != 0)
            {
                x90 = 1 * Mathf.Sign(horizontalSpeed);
            }

            if (verticalSpeed != 0)
            {
                z90 = 1 * Mathf.Sign(verticalSpeed);
            }
            var normalizedAngleOnInput = Vector3.Normalize(new Vector3(x90, 0, z90));
            normalizedAngleOnInput = Quaternion.Euler(0, -offset, 0) * normalizedAngleOnInput;
            // The facing target is built from the axis signs only and rotated the same way, giving
            // the input direction scaled by speed.
            newPositionAngleTwoInputAxes = currentPosition + normalizedAngleOnInput * this.speed;
        }

        // Distance per frame is speed × deltaTime; with speed 4, a diagonal moves about 2.83 units
        // per second on each axis and 4 overall.
        transform.position = currentPosition + position * speed * Time.deltaTime;

        if (horizontalSpeed != 0 || verticalSpeed != 0)
        {
            if (keepOriginalSpeed)
            {
                // Lerp with t = speedRotate × deltaTime eases toward the facing; for example, 3 ×
                // 0.02 turns 0.06 of the remaining angle per frame at 50 frames per second.
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(newPositionAngleTwoInputAxes - currentPosition, Vector3.up), speedRotate * Time.deltaTime);
            }
            else
            {
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(newPositionAngleTwoInputAxes - currentPosition, Vector3.up), speedRotate * Time.deltaTime);
            }
        }

        // Run is true on any frame with nonzero input after Remap.
        animator.SetBool("Run", horizontalSpeed != 0 || verticalSpeed != 0);
    }
}
