/*
 * Lists Spine attachment kinds, implicitly numbered 0 to 3 from region.
 */
namespace Spine {
	public enum AttachmentType {
		region, boundingbox, mesh, skinnedmesh
	}
}
