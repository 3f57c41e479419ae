/*
 * Generic owner of parent object field relations, constrained to CExplanationedObject and
 * CFieldRelationInfo types. ParentObject returns the same closed interface, so owners link into a
 * chain, and each owner exposes direct, top-level and bottom-level relation lists.
 */
namespace Framework.Project.Info {
    public interface IParentObjectOwner<TObjectInfo, TRelationInfo> 
        where TObjectInfo: CExplanationedObject
        where TRelationInfo: CFieldRelationInfo {
        IParentObjectOwner<TObjectInfo, TRelationInfo> ParentObject { get; }
        CParentObjectFieldRelationInfoList<TObjectInfo, TRelationInfo> ParentObjectFieldRelations { get; }
        CParentObjectFieldRelationInfoList<TObjectInfo, TRelationInfo> TopLevelParentObjectFieldRelations { get; }
        CParentObjectFieldRelationInfoList<TObjectInfo, TRelationInfo> BottomLevelParentObjectFieldRelations { get; }
    }
}
