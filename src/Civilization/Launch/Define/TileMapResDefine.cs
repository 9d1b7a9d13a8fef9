/*
 * Holds the tile map's resource paths as static properties that only InitPath assigns. Until
 * InitPath runs, every property reads as null, so it must be called before any path is used. Most
 * values are full paths; TileMapBitmapLayer and TileMapRes are prefixes that need a suffix
 * appended.
 */
using UnityEngine;
using Civilization.Launch.Language;
namespace Civilization.Launch.Define
{
    public class TileMapResDefine
    {
        

        
        public static string LineMat { get;private set; }
        public static string RegionClassCountry { get; private set; }
        public static string ConnectElementData { get; private set; }
        public static string LayerMaterailSettingPath { get; private set; }
        public static string RegionClassPath { get; private set; }
        public static string TileMapDataPath { get; private set; }
        public static string RegionClassRegion { get; private set; }
        public static string ResIDMapper { get; private set; }
        public static string SplatsMap { get; private set; }
        public static string WarFog { get; private set; }
        public static string TileMapBitmapLayer { get; private set; }
        public static string layer_Fog { get; private set; }
        public static string ResAtlas { get; private set; }
        public static string TileMapRes { get; private set; }
        public static string TileLine { get; private set; }
        public static string CityBuilds { get; private set; }
        public static string Fortress { get; private set; }
        public static string CityConfig { get; private set; }
        public static string FortressConfig { get; private set; }
        public static string warfog_mask { get; private set; }
        public static string CityNamePerfabs { get; private set; }
        public static string CityOwnerPerfabs { get; private set; }
        public static string FortProgressPerfabs { get; private set; }
        public static string AttackArmyPerfabs { get; private set; }
        public static string DefendArmyPerfabs { get; private set; }
        public static string AllianceArmyPerfabs { get; private set; }
        public static string WorldMapPerfabs { get; private set; }
        public static string HeightMap { get; private set; }
        public static string TileResProcessPerfabs { get; private set; }
        public static string TileResNamePerfabs { get; private set; }
        public static string TileArmyPosPerfabs { get; private set; }
        public static string CityArmyPosPerfabs { get; private set; }
        public static string ArmyCountPerfabs { get; private set; }
        public static string GetResTimePerfabs { get; private set; }
        /// <summary>
        /// Assigns fixed literals, so calling it again gives the same values.
        /// </summary>
        public static void InitPath()
        {
            // Materials live under TileMapBitmap/Materials, textures under TileMapBitmap/Textures,
            // data assets under TileMapData, and UI prefabs under TileMapNGUI/Perfabs.
            LineMat = "TileMap/TileMapBitmap/Materials/LineMat";               // LineMat
            // RegionClassCountry, RegionClassRegion and SplatsMap all point into
            // TileMapEditor/Editor/RegionClass.
            RegionClassCountry= "TileMap/TileMapBitmap/TileMapEditor/Editor/RegionClass/Country";//region Country

            ConnectElementData= "TileMap/TileMapData/ConnectElementData";                      //ConnectElement Data
            LayerMaterailSettingPath = "TileMap/TileMapData/LayerMaterailSetting";         //LayerSetting
            RegionClassPath = "TileMap/TileMapData/RegionClass";                               //Regin class lay 32 31 30 29  
            TileMapDataPath = "TileMap/TileMapData/AreasData";                              //TileMapData
            RegionClassRegion = "TileMap/TileMapBitmap/TileMapEditor/Editor/RegionClass/Region";    //Region
            ResIDMapper = "TileMap/TileMapData/ResIDMapper";                               //ResIDMapper
            SplatsMap = "TileMap/TileMapBitmap/TileMapEditor/Editor/RegionClass/SplatsMap";        //SplatsMap
            WarFog = "TileMap/TileMapBitmap/Materials/WarFog";                     //WarFog
            // Ends in layer_, so a suffix must be appended to name one layer texture.
            TileMapBitmapLayer = "TileMap/TileMapBitmap/Textures/layer_";          //Layer32  01
            layer_Fog = "TileMap/TileMapBitmap/Textures/layer_Fog";  //    Fog
            ResAtlas = "TileMap/TileMapNGUI/Perfabs/ResAtlas";       //ResAtlas
            // The trailing slash makes this a folder prefix for the tile map resources.
            TileMapRes = "TileMap/TileMapRes/";      //TileMapRes  tilemap buildingModels  
            TileLine = "TileMap/TileMapNGUI/Perfabs/TileLine";       //TileLine terrian borderLine
            CityBuilds = "TileMap/TileMapNGUI/Perfabs/CityBuilds";   //CityBuilds citymap background
            Fortress = "TileMap/TileMapNGUI/Perfabs/Fortress";       //TypeFortress Perfabs
            CityConfig = "TileMap/TileMapData/CityConfig";           //CityConfigData
            FortressConfig = "TileMap/TileMapData/FortressConfig";   //FortressConfigData
            warfog_mask = "TileMap/TileMapBitmap/Textures/warfog_mask";            //Warfog MaskMap
            CityNamePerfabs = "TileMap/TileMapNGUI/Perfabs/CityName";             //CityName
            CityOwnerPerfabs = "TileMap/TileMapNGUI/Perfabs/OwnerName";           //CityOwnerName
            // FortProgressPerfabs and TileResProcessPerfabs point to the same ProcessItem prefab.
            FortProgressPerfabs = "TileMap/TileMapNGUI/Perfabs/ProcessItem";     //FortProgress
            AttackArmyPerfabs = "TileMap/TileMapNGUI/Perfabs/AttackArmy";        //AttackArmy
            // DefendArmyPerfabs, WorldMapPerfabs and AllianceArmyPerfabs are prefab paths;
            // HeightMap is a texture path.
            DefendArmyPerfabs = "TileMap/TileMapNGUI/Perfabs/DefendArmy";
            WorldMapPerfabs = "TileMap/TileMapNGUI/Perfabs/WorldMap";
            AllianceArmyPerfabs = "TileMap/TileMapNGUI/Perfabs/AllianceArmy";
            HeightMap = "TileMap/TileMapBitmap/Textures/heightmap";
            TileResProcessPerfabs = "TileMap/TileMapNGUI/Perfabs/ProcessItem";     //TileResProcess
            TileResNamePerfabs = "TileMap/TileMapNGUI/Perfabs/ResName";              //TileResName
            TileArmyPosPerfabs = "TileMap/TileMapNGUI/Perfabs/TileArmyPos";          //tileARMYPostion
            CityArmyPosPerfabs = "TileMap/TileMapNGUI/Perfabs/CityArmyPos";          //CityArmyPostion
            ArmyCountPerfabs = "TileMap/TileMapNGUI/Perfabs/ArmyCount";              //ArmyCount NUMMER
            GetResTimePerfabs = "TileMap/TileMapNGUI/Perfabs/GetResTime";              //GetResTime 
        }
    }
}
