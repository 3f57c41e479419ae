/*
 * Grid view kinds, numbered explicitly from Grid 0 to AdvancedBandedGrid 3.
 */
namespace Framework.Project.Info {
    public enum CGridViewType {
        Grid = 0, 
        Card = 1, 
        BandedGrid = 2, 
        AdvancedBandedGrid = 3
    }
}
