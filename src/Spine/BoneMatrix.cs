/*
 * Computes 2D affine bone matrices from Spine bone data. The constructors build a bone's local
 * matrix from rotation, shear and scale. CalculateSetupWorld recurses up the parent chain, and
 * GetInheritedInternal combines each bone with its parent's world matrix according to the bone's
 * transform mode. TransformMatrix composes this matrix with a local one.
 */
using System;
using UnityEngine;

namespace Spine {
public struct BoneMatrix {
	public float a, b, c, d; // Affine transform used for rotation, scale, and shear.
	public float x, y; // Translation.

	public BoneMatrix (BoneData boneData) {
		// The second column sits 90 degrees past the first, offset by shearY; rotation 0, shear 0
		// and scale 1 give a = 1, b about 0, c = 0, d = 1, the identity.
		float rotationY = boneData.rotation + 90 + boneData.shearY;
		float la = MathUtils.CosDeg(boneData.rotation + boneData.shearX) * boneData.scaleX;
		float lb = MathUtils.CosDeg(rotationY) * boneData.scaleY;
		float lc = MathUtils.SinDeg(boneData.rotation + boneData.shearX) * boneData.scaleX;
		float ld = MathUtils.SinDeg(rotationY) * boneData.scaleY;
		a = la;
		b = lb;
		c = lc;
		d = ld;
		x = boneData.x;
		y = boneData.y;
	}

	public BoneMatrix (Bone bone) {
		float rotationY = bone.rotation + 90 + bone.shearY;
		float la = MathUtils.CosDeg(bone.rotation + bone.shearX) * bone.scaleX;
		float lb = MathUtils.CosDeg(rotationY) * bone.scaleY;
		float lc = MathUtils.SinDeg(bone.rotation + bone.shearX) * bone.scaleX;
		float ld = MathUtils.SinDeg(rotationY) * bone.scaleY;
		a = la;
		b = lb;
		c = lc;
		d = ld;
		x = bone.x;
		y = bone.y;
	}

	/// <summary>
	/// A null bone yields an all-zero matrix; the recursion goes one level per ancestor.
	/// </summary>
	public static BoneMatrix CalculateSetupWorld (BoneData boneData) {
		if (boneData == null) return new BoneMatrix();
		if (boneData.parent == null) return GetInheritedInternal(boneData, new BoneMatrix());
		var parentMatrix = CalculateSetupWorld(boneData.parent);
		return GetInheritedInternal(boneData,parentMatrix);
	}

		private static BoneMatrix GetInheritedInternal (BoneData boneData, BoneMatrix parentMatrix)
		{
			// A root bone's world matrix is its local one, and parentMatrix is ignored.
			if (boneData.parent == null) return new BoneMatrix(boneData);
			float pa = parentMatrix.a, pb = parentMatrix.b, pc = parentMatrix.c, pd = parentMatrix.d;

			var returnedMatrix = new BoneMatrix();
			// The local offset is mapped through the parent's matrix, then the parent's
			// translation is added.
			returnedMatrix.x = pa * boneData.x + pb * boneData.y + parentMatrix.x;
			returnedMatrix.y = pc * boneData.x + pd * boneData.y + parentMatrix.y;

			switch (boneData.transformMode) {
			case TransformMode.Normal: {
				float rotationY = boneData.rotation + 90 + boneData.shearY;
				float la = MathUtils.CosDeg(boneData.rotation + boneData.shearX) * boneData.scaleX;
				float lb = MathUtils.CosDeg(rotationY) * boneData.scaleY;
				float lc = MathUtils.SinDeg(boneData.rotation + boneData.shearX) * boneData.scaleX;
				float ld = MathUtils.SinDeg(rotationY) * boneData.scaleY;
				returnedMatrix.a = pa * la + pb * lc;
				returnedMatrix.b = pa * lb + pb * ld;
				returnedMatrix.c = pc * la + pd * lc;
				returnedMatrix.d = pc * lb + pd * ld;
				return returnedMatrix;
			}
			case TransformMode.NoRotationOrReflection: {
				// Rebuilds the parent's second column perpendicular to the first, scaled by
				// determinant over squared length, and takes prx, the parent's angle in degrees
				// (57.295776 converts radians), out of the bone's own angles.
				float s = pa * pa + pc * pc, prx;
				if (s > 0.0001f) {
					s = Math.Abs(pa * pd - pb * pc) / s;
					pb = pc * s;
					pd = pa * s;
					prx = MathUtils.Atan2(pc, pa) * 57.295776f;
				} else {
					// When the first column is almost zero, the parent angle comes from the second
					// column instead.
					pa = 0;
					pc = 0;
					prx = 90 - MathUtils.Atan2(pd, pb) * 57.295776f;
				}
				float rotationX = boneData.rotation + boneData.shearX - prx;
				float rotationY = boneData.rotation + boneData.shearY - prx + 90;
				float la = MathUtils.CosDeg(rotationX) * boneData.scaleX;
				float lb = MathUtils.CosDeg(rotationY) * boneData.scaleY;
				float lc = MathUtils.SinDeg(rotationX) * boneData.scaleX;
				float ld = MathUtils.SinDeg(rotationY) * boneData.scaleY;
				returnedMatrix.a = pa * la - pb * lc;
				returnedMatrix.b = pa * lb - pb * ld;
				returnedMatrix.c = pc * la + pd * lc;
				returnedMatrix.d = pc * lb + pd * ld;
				return returnedMatrix;
			}
			case TransformMode.NoScale:
			case TransformMode.NoScaleOrReflection: {
				// The bone's rotation is applied through the parent, then the result is scaled to
				// unit length so parent scale drops out.
				float cos = MathUtils.CosDeg(boneData.rotation), sin = MathUtils.SinDeg(boneData.rotation);
				float za = pa * cos + pb * sin;
				float zc = pc * cos + pd * sin;
				float s = (float)Math.Sqrt(za * za + zc * zc);
				// Below the threshold s is kept as it is, so a near-zero column stays near zero
				// and nothing is divided by it.
				if (s > 0.00001f) s = 1 / s;
				za *= s;
				zc *= s;
				s = (float)Math.Sqrt(za * za + zc * zc);
				// zb and zd form the column 90 degrees past za and zc, with length s, about 1
				// after normalizing.
				float r = MathUtils.PI / 2 + MathUtils.Atan2(zc, za);
				float zb = MathUtils.Cos(r) * s;
				float zd = MathUtils.Sin(r) * s;
				float localSkewX = MathUtils.CosDeg(boneData.shearX) * boneData.scaleX;
				float localSkewY = MathUtils.CosDeg(90 + boneData.shearY) * boneData.scaleY;
				float localRotX = MathUtils.SinDeg(boneData.shearX) * boneData.scaleX;
				float localRotY = MathUtils.SinDeg(90 + boneData.shearY) * boneData.scaleY;
				// NoScale keeps a mirrored parent's reflection by flipping that column when the
				// determinant is negative; NoScaleOrReflection does not.
				if (boneData.transformMode != TransformMode.NoScaleOrReflection && pa * pd - pb * pc < 0) {
					zb = -zb;
					zd = -zd;
				}
				returnedMatrix.a = za * localSkewX + zb * localRotX;
				returnedMatrix.b = za * localSkewY + zb * localRotY;
				returnedMatrix.c = zc * localSkewX + zd * localRotX;
				returnedMatrix.d = zc * localSkewY + zd * localRotY;
				return returnedMatrix;
			}
			case TransformMode.OnlyTranslation: {
				float rotationY = boneData.rotation + 90 + boneData.shearY;
				// Only the translation uses the parent; the 2x2 part is the bone's own local
				// matrix.
				returnedMatrix.a = MathUtils.CosDeg(boneData.rotation + boneData.shearX) * boneData.scaleX;
				returnedMatrix.b = MathUtils.CosDeg(rotationY) * boneData.scaleY;
				returnedMatrix.c = MathUtils.SinDeg(boneData.rotation + boneData.shearX) * boneData.scaleX;
				returnedMatrix.d = MathUtils.SinDeg(rotationY) * boneData.scaleY;
				return returnedMatrix;
			}
		} //end switch
		// Reached only for a transform mode no case handles, leaving a, b, c and d at zero.
		return returnedMatrix;
	}

	public BoneMatrix TransformMatrix(BoneMatrix local){
		var boneMatrix = new BoneMatrix();
		// Product of this matrix and local: local's translation is mapped through this matrix
		// before x and y are added.
		boneMatrix.a = a * local.a + b * local.c;
		boneMatrix.b = a * local.b + b * local.d;
		boneMatrix.c = c * local.a + d * local.c;
		boneMatrix.d = c * local.b + d * local.d;
		boneMatrix.x = a * local.x + b * local.y + x;
		boneMatrix.y = c * local.x + d * local.y + y;
		return boneMatrix;
	}
}
}
