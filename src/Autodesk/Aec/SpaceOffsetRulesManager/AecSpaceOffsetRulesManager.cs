/*
 * Keeps the space offset standards loaded from an assembly. For a named standard and boundary
 * type, it answers whether a space gets a boundary and how its void rings, bounding objects and
 * openings are offset. LoadStandards must run first: every other call except StandardNames finds
 * the standard by Name() and throws ArgumentException when none matches. Each Apply method asks
 * only the rules whose WorksWith accepts the class of the object concerned, and merges their
 * answers in a way set per kind of rule.
 */
namespace Autodesk.Aec.SpaceOffsetRulesManager
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Autodesk.AutoCAD.Runtime;
    using AecSpaceOffsetBoundaryTypeUnmanaged = global::AecSpaceOffsetBoundaryType;
    using Database = Autodesk.AutoCAD.DatabaseServices.Database;
    using ObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;

    public class AecSpaceOffsetRulesManager
    {
        /// <summary>
        /// Standards in load order; loading an assembly twice adds new instances, and name lookups
        /// still find the first.
        /// </summary>
        private ArrayList standards = new ArrayList();

        public void LoadStandards(AssemblyName assemblyName)
        {
            foreach (Type type in Assembly.Load(assemblyName).GetExportedTypes())
            {
                if (type.IsAbstract || !type.IsSubclassOf(typeof(AecSpaceOffsetStandard)))
                    continue;

                // A type without a public parameterless constructor throws MissingMethodException
                // here, ending the load with the earlier standards already added.
                AecSpaceOffsetStandard standard = (AecSpaceOffsetStandard)Activator.CreateInstance(type);
                standard.Init(assemblyName);
                standards.Add(standard);
            }
        }

        public string[] StandardNames()
        {
            string[] names = new string[standards.Count];
            for (int i = 0; i < standards.Count; ++i)
                names[i] = ((AecSpaceOffsetStandard)standards[i]).Name();

            return names;
        }

        public void InitDatabase(string standard, Database database, [MarshalAs(UnmanagedType.U1)] bool isCurrent)
        {
            Standard(standard).InitDatabase(database, isCurrent);
        }

        [return:MarshalAs(UnmanagedType.U1)]
        public bool IsStandardStyle(string standard, ObjectId idStyle)
        {
            return Standard(standard).IsStandardStyle(idStyle);
        }

        public AecSpaceRuleResult ApplySpaceRule(string standard, AecSpaceOffsetBoundaryTypeUnmanaged boundaryType, ObjectId idSpace)
        {
            AecSpaceRule rule = SpaceRule(standard, boundaryType, idSpace);
            if (rule == null)
                return AecSpaceRuleResult.Calculate;

            return rule.Apply(idSpace);
        }

        public unsafe global::AecGeProfile* GetBoundary(string standard, AecSpaceOffsetBoundaryTypeUnmanaged boundaryType, ObjectId idSpace, global::AecGeProfile* baseProfile)
        {
            AecSpaceRule rule = SpaceRule(standard, boundaryType, idSpace);
            // Without a matching space rule, or when the rule gives no profile, the caller gets a
            // null pointer.
            if (rule == null)
                return null;

            Autodesk.Aec.Geometry.Profile profile = rule.GetBoundary(idSpace, AecSpaceOffsetInteropHelper.AsManaged(baseProfile));
            if (profile == null)
                return null;

            return (global::AecGeProfile*)profile.UnmanagedObject.ToPointer();
        }

        public unsafe AecSpaceOffsetVoidInfo ApplySpaceVoidRules(string standard, AecSpaceOffsetBoundaryTypeUnmanaged boundaryType, ObjectId idSpace, global::AecGeRing* ring)
        {
            AecSpaceOffsetRuleCollection rules = Rules(standard, boundaryType);
            RXClass type = ClassOf(idSpace);
            // Void rules are matched against the space's class, not the ring's objects. Each
            // answer other than NoChange replaces the one before, so the last change wins, and
            // NoChange stands if no rule makes a change.
            AecSpaceOffsetVoidInfo info = new AecSpaceOffsetVoidInfo(AecSpaceOffsetVoidType.NoChange);

            for (int i = 0; i < rules.SpaceVoidRuleCount(); ++i)
            {
                if (!rules.SpaceVoidRule(i).WorksWith(type))
                    continue;

                AecSpaceOffsetVoidInfo result = rules.SpaceVoidRule(i).Apply(idSpace, AecSpaceOffsetInteropHelper.AsManaged(ring));
                if (result.OffsetType != AecSpaceOffsetVoidType.NoChange)
                    info = result;
            }

            return info;
        }

        public AecSpaceOffsetInfo ApplyBoundingRules(string standard, AecSpaceOffsetBoundaryTypeUnmanaged boundaryType, ObjectId idSpace, ObjectId idObject, ObjectId idAdjSpace)
        {
            AecSpaceOffsetRuleCollection rules = Rules(standard, boundaryType);
            RXClass type = ClassOf(idObject);
            // Returned as this very instance when no rule changes it.
            AecSpaceOffsetInfo info = AecSpaceOffsetInfo.kNoChange;

            for (int i = 0; i < rules.BoundingObjectRuleCount(); ++i)
            {
                if (rules.BoundingObjectRuleAt(i).WorksWith(type))
                    info = Keep(info, rules.BoundingObjectRuleAt(i).Apply(idSpace, idObject));
            }

            // Adjacency rules run after the object rules, so their changes win through Keep. With
            // SampleStandard's gross rules, an exterior wall with no space across it gets
            // opposite, then kNoChange, and stays opposite. A shared wall gets opposite, then
            // center.
            for (int i = 0; i < rules.BoundingAdjacencyRuleCount(); ++i)
            {
                if (rules.BoundingAdjacencyRuleAt(i).WorksWith(type))
                    info = Keep(info, rules.BoundingAdjacencyRuleAt(i).Apply(idSpace, idObject, idAdjSpace));
            }

            return info;
        }

        public AecSpaceOffsetOpeningInfo ApplyBoundingOpeningRules(string standard, AecSpaceOffsetBoundaryTypeUnmanaged boundaryType, ObjectId idSpace, ObjectId idAdjSpace, ObjectId idObject, ObjectId idOpening)
        {
            AecSpaceOffsetRuleCollection rules = Rules(standard, boundaryType);
            // Rules are matched against the opening's class, such as a door, not the wall holding
            // it.
            RXClass type = ClassOf(idOpening);

            for (int i = 0; i < rules.BoundingOpeningRuleCount(); ++i)
            {
                if (!rules.BoundingOpeningRuleAt(i).WorksWith(type))
                    continue;

                AecSpaceOffsetOpeningInfo info = rules.BoundingOpeningRuleAt(i).Apply(idSpace, idAdjSpace, idObject, idOpening);
                // The first applicable answer ends the search, so later rules are not asked and
                // rule order matters.
                if (info.OffsetType != AecSpaceOffsetOpeningType.NotApplicable)
                    return info;
            }

            return new AecSpaceOffsetOpeningInfo(AecSpaceOffsetOpeningType.NotApplicable);
        }

        private static AecSpaceOffsetInfo Keep(AecSpaceOffsetInfo info, AecSpaceOffsetInfo result)
        {
            // A NoChange answer never overwrites, so an earlier offset survives later rules that
            // return NoChange.
            if (result.OffsetType == AecSpaceOffsetType.NoChange)
                return info;

            return result;
        }

        private static RXClass ClassOf(ObjectId id)
        {
            return RXObject.GetClass(AecSpaceOffsetStandard.GetType(id));
        }

        private AecSpaceOffsetStandard Standard(string name)
        {
            foreach (AecSpaceOffsetStandard standard in standards)
            {
                // Compared ordinally and case-sensitively; the first standard with a matching name
                // wins.
                if (standard.Name() == name)
                    return standard;
            }

            throw new ArgumentException();
        }

        private AecSpaceOffsetRuleCollection Rules(string standard, AecSpaceOffsetBoundaryTypeUnmanaged boundaryType)
        {
            return Standard(standard).RuleCollection(AecSpaceOffsetInteropHelper.AsManaged(boundaryType));
        }

        private AecSpaceRule SpaceRule(string standard, AecSpaceOffsetBoundaryTypeUnmanaged boundaryType, ObjectId idSpace)
        {
            AecSpaceOffsetRuleCollection rules = Rules(standard, boundaryType);
            // Used only when the collection has a space rule and that rule accepts the space's
            // class. Otherwise it gives null, which ApplySpaceRule reads as Calculate and
            // GetBoundary as a null boundary.
            if (rules.HasSpaceRule() && rules.SpaceRule().WorksWith(ClassOf(idSpace)))
                return rules.SpaceRule();

            return null;
        }
    }
}
