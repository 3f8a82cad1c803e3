/*
 * Holds a snapshot of one hair group path and its strands. The constructor copies the given
 * sequence into an array, so later changes to that sequence do not reach HairStrands.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.Model
{
    public sealed class HairGroupModel
    {
        public readonly IHairGroupPath hairGroupPath;
        
        private readonly IHairStrandPath[] _hairStrands;
        public IEnumerable<IHairStrandPath> HairStrands => _hairStrands;

        
        public HairGroupModel(IHairGroupPath hairGroupPath, IEnumerable<IHairStrandPath> hairStrands)
        {
            this.hairGroupPath = hairGroupPath;
            _hairStrands = hairStrands.ToArray();
        }
    }
}
