/*
 * Picks a template per group item: a GroupViewModel with IsMaterialGroup true gets the
 * MaterialGroupTransform template, and any other GroupViewModel gets the ParameterGroupTransform
 * one.
 */
using System;
using MilaBex.Studio.HairEditor.DesignEditor.Property.ViewModel;
using VRoidStudio.HairEditor.Extensions;
using Xamarin.Forms;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property
{
    /// <summary>
    /// 髪デザインエディタで使用する所属パラメータのDataTemplateを選択するクラス
    /// </summary>
    public sealed class GroupDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Created once per selector, so every matching item receives the same template instance.
        /// </summary>
        private readonly DataTemplate _materialGroupTemplate = new DataTemplate(typeof(MaterialGroupTransform));
        private readonly DataTemplate _parameterGroupTemplate = new DataTemplate(typeof(ParameterGroupTransform));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is GroupViewModel groupViewModel)
            {
                if (groupViewModel.IsMaterialGroup)
                {
                    return this._materialGroupTemplate;
                }
                return this._parameterGroupTemplate;
            }

            // A null item or any item that is not a GroupViewModel throws, so bound collections
            // must hold only GroupViewModel items.
            throw new Exception();
        }
    }
}
