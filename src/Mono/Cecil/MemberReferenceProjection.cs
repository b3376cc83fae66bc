/*
 * Pairs a member reference's name, read at construction, with a readonly treatment value.
 */
namespace Mono.Cecil {
	sealed class MemberReferenceProjection {

		public readonly string Name;
		public readonly MemberReferenceTreatment Treatment;

		public MemberReferenceProjection (MemberReference member, MemberReferenceTreatment treatment)
		{
			Name = member.Name;
			Treatment = treatment;
		}
	}
}
