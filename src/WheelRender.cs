/*
 * Places the four rendered wheels on the ground under their ray transforms. For each wheel in
 * turn, it casts down from the ray transform on CollideLayer and keeps the hit point. It moves the
 * rendered wheel there while its local y is at or above StickPoint, and clamps local y to
 * StickPoint when it is below. The four blocks differ only in which transforms they use.
 */
using UnityEngine;

public class WheelRender : MonoBehaviour
{

    public Transform RenderWheelFL;
    public Transform RenderWheelDL;
    public Transform RenderWheelFR;
    public Transform RenderWheelDR;

    public Transform RayWheelFL;
    public Transform RayWheelDL;
    public Transform RayWheelFR;
    public Transform RayWheelDR;

    /// <summary>
    /// These hold the last ground hit per wheel. A missed raycast leaves the previous point, which
    /// starts as the world origin.
    /// </summary>
    private Vector3 FLWToGP;
    private Vector3 DLWToGP;
    private Vector3 FRWToGP;
    private Vector3 DRWToGP;

    /// <summary>
    /// The field is public, but Start overwrites any inspector value with -0.4.
    /// </summary>
    public float StickPoint;

    public LayerMask CollideLayer;


    void Start()
    {
        StickPoint = -0.4f;
    }


    void Update()
    {

        // FL
        RaycastHit FLWtoGD = new RaycastHit();

        if (Physics.Raycast(RayWheelFL.transform.position, -RayWheelFL.transform.up, out FLWtoGD, 999, CollideLayer))
        {
            FLWToGP = FLWtoGD.point;
        }


        // Order matters here. This check uses the local y from before this frame's move, and the
        // clamp below checks the position just set. So a ground point at local y -0.7 is placed
        // and then raised to -0.4 in the same frame.
        if (RenderWheelFL.transform.localPosition.y >= StickPoint)
        {
            // position is in world space while the checks use localPosition, so the StickPoint
            // limit applies in the parent's space.
            RenderWheelFL.position = FLWToGP;
        }

        if (RenderWheelFL.transform.localPosition.y < StickPoint)
        {
            RenderWheelFL.transform.localPosition = new Vector3(RenderWheelFL.transform.localPosition.x, StickPoint, RenderWheelFL.transform.localPosition.z);
        }


        // DL 

        RaycastHit DLWtoGD = new RaycastHit();

        // Casts along the DL ray transform's down direction.
        if (Physics.Raycast(RayWheelDL.transform.position, -RayWheelDL.transform.up, out DLWtoGD, 999, CollideLayer))
        {
            DLWToGP = DLWtoGD.point;
        }

        if (RenderWheelDL.transform.localPosition.y >= StickPoint)
        {
            RenderWheelDL.position = DLWToGP;
        }

        if (RenderWheelDL.transform.localPosition.y < StickPoint)
        {
            RenderWheelDL.transform.localPosition = new Vector3(RenderWheelDL.transform.localPosition.x, StickPoint, RenderWheelDL.transform.localPosition.z);
        }


        // FR

        RaycastHit FRWtoGD = new RaycastHit();

        if (Physics.Raycast(RayWheelFR.transform.position, -RayWheelFR.transform.up, out FRWtoGD, 999, CollideLayer))
        {
            FRWToGP = FRWtoGD.point;
        }


        if (RenderWheelFR.transform.localPosition.y >= StickPoint)
        {
            RenderWheelFR.position = FRWToGP;
        }

        if (RenderWheelFR.transform.localPosition.y < StickPoint)
        {
            RenderWheelFR.transform.localPosition = new Vector3(RenderWheelFR.transform.localPosition.x, StickPoint, RenderWheelFR.transform.localPosition.z);
        }

        // DR

        RaycastHit DRWtoGD = new RaycastHit();

        // Casts along the DR ray transform's down direction.
        if (Physics.Raycast(RayWheelDR.transform.position, -RayWheelDR.transform.up, out DRWtoGD, 999, CollideLayer))
        {
            DRWToGP = DRWtoGD.point;
        }


        if (RenderWheelDR.transform.localPosition.y >= StickPoint)
        {
            RenderWheelDR.position = DRWToGP;
        }

        if (RenderWheelDR.transform.localPosition.y < StickPoint)
        {
            RenderWheelDR.transform.localPosition = new Vector3(RenderWheelDR.transform.localPosition.x, StickPoint, RenderWheelDR.transform.localPosition.z);
        }
    }
}
