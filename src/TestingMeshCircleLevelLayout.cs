/*
 * Points a particle system's shape emitter at different meshes: the object's own mesh, the
 * positive or negative mesh of a sibling MeshCircleUtilities, or a generated circle trimmed to the
 * level bounds. Start resolves the layout provider from the shared container, so HandleFireFX
 * depends on Start having run. Each method edits a copy of the shape module struct, whose setters
 * write through to the particle system.
 */
using UnityEngine;
using VContainer;

namespace NORDEVEX
{
    public class TestingMeshCircleLevelLayout : MonoBehaviour
    {
        private Mesh mesh;

        private ILevelLayoutProvider _levelLayoutProvider;
        public ParticleSystem ps;

        /// <summary>
        /// Passed to MeshCircleUtilities.Generate when the fire circle mesh is built.
        /// </summary>
        public int resolution = 4;
        
        private void Start()
        {
            _levelLayoutProvider = CoreLifetimeScope.SharedContainer.Resolve<ILevelLayoutProvider>();
        }
    
        public void AssignOriginMesh()
        {
            var shapeModule = ps.shape;
            // Outside play mode sharedMesh is read, because MeshFilter.mesh instantiates a
            // per-object copy.
            if (Application.isPlaying)
                shapeModule.mesh = GetComponent<MeshFilter>().mesh;
            else
                shapeModule.mesh = GetComponent<MeshFilter>().sharedMesh;
        }

    
        public void AssignPositive()
        {
            var shapeModule = ps.shape;
            shapeModule.mesh = GetComponent<MeshCircleUtilities>().PositiveMesh;
        }

        public void AssignNegative()
        {
            var shapeModule = ps.shape;
            shapeModule.mesh = GetComponent<MeshCircleUtilities>().NegativeMesh;
        }
 
        private void HandleFireFX(float radiusFire)
        {
            var ctrPosition = ps.transform.position;
            
            mesh = MeshCircleUtilities.Generate(radiusFire, resolution);
            // The rect is read as x and y for the minimum corner and z and w for the extent along
            // world x and z.
            var levelMapRect = _levelLayoutProvider.GetLevelLayoutRect();
            Vector3 cutPoint = Vector3.zero;
            Mesh newMesh = null;
            // Only one x edge is cut; e.g. centre x 2, radius 3, rect x 0 gives cutPoint.x -2 and
            // keeps the mesh to its right.
            if (ctrPosition.x - radiusFire < levelMapRect.x)
            {
                cutPoint.x = levelMapRect.x - ctrPosition.x;
                Plane cutPlane = new Plane();
                cutPlane.SetNormalAndPosition(Vector3.right, cutPoint);
                var slicer = new SliceableMesh(cutPlane, mesh);
                slicer.ComputeNewMeshes();
                newMesh = slicer.PositiveSideMesh;
            }
            else if (ctrPosition.x + radiusFire > levelMapRect.x + levelMapRect.z)
            {
                cutPoint.x = levelMapRect.x + levelMapRect.z - ctrPosition.x;
                Plane cutPlane = new Plane();
                cutPlane.SetNormalAndPosition(Vector3.right, cutPoint);
                var slicer = new SliceableMesh(cutPlane, mesh);
                slicer.ComputeNewMeshes();
                newMesh = slicer.NegativeSideMesh;
            }
            
            // World z offsets are negated onto mesh y, so the low-z edge cuts at positive y and
            // the side below is kept; this cut slices the x-trimmed mesh when there is one.
            if (ctrPosition.z - radiusFire < levelMapRect.y)
            {
                cutPoint.y = -(levelMapRect.y - ctrPosition.z);
                Plane cutPlane = new Plane();
                cutPlane.SetNormalAndPosition(Vector3.up, cutPoint);
                var slicer = new SliceableMesh(cutPlane, newMesh != null ? newMesh : mesh);
                slicer.ComputeNewMeshes();
                newMesh = slicer.NegativeSideMesh;
            }
            else if (ctrPosition.z + radiusFire > levelMapRect.y + levelMapRect.w)
            {
                cutPoint.y = -(levelMapRect.y + levelMapRect.w - ctrPosition.z);
                Plane cutPlane = new Plane();
                cutPlane.SetNormalAndPosition(Vector3.up, cutPoint);
                var slicer = new SliceableMesh(cutPlane, newMesh != null ? newMesh : mesh);
                slicer.ComputeNewMeshes();
                newMesh = slicer.PositiveSideMesh;
            }

            var shapeModule = ps.shape;
            // With no edge crossed newMesh stays null and the whole circle is used.
            shapeModule.mesh = newMesh != null ? newMesh : mesh;
        }

    }
}
