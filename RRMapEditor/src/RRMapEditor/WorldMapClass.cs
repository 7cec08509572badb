/*
 * Models the data and commands of a fishing-map editor. Regions hold locations, and each location
 * has a row-major grid of depth sectors and a fish list; alongside them are reference lists of
 * fish, regions and baits that the constructor reads from text files under Data. Most commands
 * find the current map and a location by system name, change it, and leave redrawing to
 * PrintRegion, PrintMap or PrintLocation. Those draw onto an 800×500 bitmap, which the coordinate
 * clamps assume. A location can be snapshotted for undo, and the current map can be saved, loaded
 * and exported as text and JPEG files.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Security.Cryptography;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using RFLib;

namespace RRMapEditor
{
    public class WorldMapClass
    {
        public enum TypeMapEnum { UserType, OfficialType };
        public enum TypeFishSortEnum { NameSort, PercSort, SizeSort, Off };
        /// <summary>
        /// Shared by every instance and read by SortFish on each call. Only PercSort and SizeSort
        /// reorder a fish list; NameSort and Off leave it as it is.
        /// </summary>
        public static TypeFishSortEnum VarTypeSortFish = TypeFishSortEnum.PercSort;
        /// <summary>
        /// One unseeded generator shared by the depth-map generator and the bait preference
        /// builder, so both give different results on each run.
        /// </summary>
        public static Random WorldRandom = new Random();
        /// <summary>
        /// Bait preferences generated for one fish by CratePreferenceForMap. ListBait is keyed by
        /// bait name, and ToString produces the part of a pref.txt line after the '#'.
        /// </summary>
        [Serializable]
        public class PrefFish
        {
            [Serializable]
            public class PrefBait
            {
                string VarSystemName;
                int VarPercent;

                public string SystemName { get { return VarSystemName; } }
                public int Percent { get { return VarPercent; } }

                public PrefBait(string PSysName, int PPercent)
                {
                    VarSystemName = PSysName;
                    VarPercent = PPercent;
                }

                public override string ToString()
                {
                    // Formats as name:percent; for example, a bait with percent 37 gives its name
                    // followed by ":37".
                    return VarSystemName + ":" + VarPercent.ToString();
                }
            }

            string VarSystemName;                             //системное имя рыбы
            Dictionary<string, PrefBait> VarListBait;        //список предпочитаемых наживок для данной рыбы и вероятность поимки

            public string SystemName { get { return VarSystemName; } }              //свойство, возвращает системное имя рыбы
            public Dictionary<string, PrefBait> ListBait { get { return VarListBait; } }   //свойство, возвращает список предпочитаемых наживок для данной рыбы и вероятность поимки

            public PrefFish(string PSystemName)
            {
                VarSystemName = PSystemName;
                VarListBait = new Dictionary<string, PrefBait>();
            }

            /// <summary>
            /// Appends each bait's name:percent followed by a colon, so two baits A (100) and B
            /// (37) give "A:100:B:37:" with a trailing colon. An empty list gives an empty string.
            /// </summary>
            public override string ToString()
            {
                string ForReturn = "";
                foreach (PrefBait Item in VarListBait.Values)
                {
                    ForReturn += Item.ToString() + ":";
                }
                return ForReturn;
            }
        }
        /// <summary>
        /// One region. MapList keys it by MapSystemName and BaseRegionList by MapName. Regions
        /// built by LoadRegionConfig start with an empty LocList, and in this class they serve to
        /// draw icons in PrintRegion.
        /// </summary>
        [Serializable]
        public class MapClass
        {
            /// <summary>
            /// Set only by the full constructor. Maps built by the short constructor keep the enum
            /// default, UserType, since it is the first member.
            /// </summary>
            public TypeMapEnum MapType { get { return VarMapType; } }
            TypeMapEnum VarMapType;
            /// <summary>
            /// Points at one of the LocList values. PrintMap picks the highlighted icon by
            /// reference comparison, so when RestoreFromReserveCopy swaps in a new object it
            /// re-points this property to it.
            /// </summary>
            public LocationClass CurLoc { get { return VarCurLoc; } set { VarCurLoc = value; } }
            LocationClass VarCurLoc;

            string VarMapName;              //Название водоема
            string VarMapSystemName;        //Системное название водоема
            string VarMapDescription;       //Описание водоема
            int VarRating;                  //Рейтинг водоема
            int VarDayPrice;                //Стоимость суточной аренды
            int VarHousePrice;              //Стоимость домика
            int VarLevelNeed;               //Необходимый уровень
            Point VarIconCoor;              //Координаты иконки на карте мира
            Dictionary<string, LocationClass> VarLocList;  //Список локаций
            Image VarMapPhoto;               //Изображение карты мира

            public string MapName { get { return VarMapName; } set { VarMapName = value; } }                  //Свойство. Возвращает/устанавливает название водоема
            public string MapSystemName { get { return VarMapSystemName; } set { VarMapSystemName = value; } }        //Свойство. Возвращает/устанавливает константу (системное имя) водоема
            public string MapDescription { get { return VarMapDescription; } set { VarMapDescription = value; } }       //Свойство. Возвращает/устанавливает описание водоема
            public int Rating { get { return VarRating; } set { VarRating = value; } }                  //Свойство. Возвращает/устанавливает рейтинг
            public int DayPrice { get { return VarDayPrice; } set { VarDayPrice = value; } }                //Свойство. Возвращает/устанавливает стоимость сутчоной аренды
            public int HousePrice { get { return VarHousePrice; } set { VarHousePrice = value; } }              //Свойство. Возвращает/устанавливает стоимость домика
            public int LevelNeed { get { return VarLevelNeed; } set { VarLevelNeed = value; } }               //Свойство. Возвращает/устанавливает необходимый уровень для доступа к водоему
            public Point IconCoor { get { return VarIconCoor; } set { VarIconCoor = value; } }              //Свойство. Возвращает/устанавливает координаты иконки на карте мира
            public Dictionary<string, LocationClass> LocList { get { return VarLocList; } set { VarLocList = value; } }  //Свойство. Возвращает/устанавливает список локаций
            public Image MapPhoto { get { return VarMapPhoto; } set { VarMapPhoto = value; } }               //Свойство. Возвращает/устанавливает фоновое изображение локации

            /// <summary>
            /// Short constructor with editor defaults: a day price of 500, a house price of 200000,
            /// level 1, rating 5 and the icon at (100, 100). MapType stays at its default.
            /// </summary>
            public MapClass(string pName, string pSystemName)
            {
                VarDayPrice = 500;              //Стоимость по умолчанию
                VarHousePrice = 200000;         //Стоимость по умолчанию
                VarIconCoor = new Point(100, 100);      //Координаты проставленной иконки локации по умолчанию
                VarLevelNeed = 1;               //Необходимый уровень по умолчанию
                VarLocList = new Dictionary<string, LocationClass>(); //Список локаций
                VarMapDescription = "";         //Описание региона по умолчанию
                VarMapName = pName;             //Установка имени
                VarMapPhoto = null;             //Создание фонового изображения водоема
                VarMapSystemName = pSystemName; //Установка системного имени
                VarRating = 5;                  //Рейтинг по умолчанию
                VarCurLoc = null;
            }

            /// <summary>
            /// Full constructor used by LoadRegionConfig to build entries from region file records;
            /// CurLoc stays null.
            /// </summary>
            public MapClass(string pName, string pSystemName, Point pIconCoor, int pLevelNeed, string pDescription, int pRating, int pDayPrice, int pHousePrice, TypeMapEnum pType)
            {
                VarDayPrice = pDayPrice;                //Стоимость по умолчанию
                VarHousePrice = pHousePrice;            //Стоимость по умолчанию
                VarIconCoor = pIconCoor;                //Координаты проставленной иконки локации по умолчанию
                VarLevelNeed = pLevelNeed;              //Необходимый уровень по умолчанию
                VarLocList = new Dictionary<string, LocationClass>(); //Список локаций
                VarMapDescription = pDescription;       //Описание региона по умолчанию
                VarMapName = pName;                     //Установка имени
                VarMapPhoto = null;                     //Создание фонового изображения водоема
                VarMapSystemName = pSystemName;         //Установка системного имени
                VarRating = pRating;                    //Рейтинг по умолчанию
                VarMapType = pType;                     //Тип карты
            }

            [Serializable]
            public class LocationClass
            {
                [Serializable]
                public class FishClass
                {
                    string VarFishName;             //Имя рыбы
                    string VarFishSystemName;       //Системное имя рыбы
                    int VarFishSize;                //Сверхкрупная рыба в %
                    int VarFishPerc;                //Количество рыбы

                    public string FishName { get { return VarFishName; } }
                    public string FishSystemName { get { return VarFishSystemName; } }
                    public int FishSize { get { return VarFishSize; } set { VarFishSize = value; } }
                    public int FishPerc { get { return VarFishPerc; } set { VarFishPerc = value; } }

                    public FishClass(string pName, string pSystemName)
                    {
                        VarFishName = pName;
                        // Defaults of 10 and 100. AddFishToLocation overrides the count to 1, and
                        // SetFishFromSource overrides both with parsed values.
                        FishPerc = 10;
                        FishSize = 100;
                        VarFishSystemName = pSystemName;
                    }
                }
                [Serializable]
                public class SectorClass
                {
                    int VarDepth;                   //Глубина в данном секторе
                    bool VarSnag;                   //Признак наличия коряги

                    public int Depth { get { return VarDepth; } set { VarDepth = value; } }
                    public bool Snag { get { return VarSnag; } set { VarSnag = value; } }

                    public SectorClass(int pDepth, bool pSnag)
                    {
                        Depth = pDepth;
                        Snag = pSnag;
                    }
                }

                /// <summary>
                /// Marked NonSerialized, so neither the snapshot itself nor SaveMap writes it, and
                /// a location rebuilt by deserialization has null here. A restored location
                /// therefore has no pending copy until CreateReserveCopy runs again.
                /// </summary>
                [NonSerialized]
                Stream VarReservCopy;               //БУФЕР
                public Stream ReservCopy { get { return VarReservCopy; } set { VarReservCopy = value; } }//БУФЕР

                /// <summary>
                /// Written to the export file as the bite line and changed through SetLocSettings;
                /// the constructor takes its starting value from the caller.
                /// </summary>
                int VarBitQuality;              //Качества для "хоть попасть на крючок"
                public int BitQuality { get { return VarBitQuality; } set { VarBitQuality = value; } }

                /// <summary>
                /// X is columns and Y is rows. The constructor sets (-1, -1) and ClearGrid sets (0,
                /// 0). Callers treat X &gt; 0 as meaning a grid exists, and SectorList must then
                /// hold exactly X*Y sectors.
                /// </summary>
                Point VarLocDimension;         //Размерность игрового мира (Нет глубины на локации, если есть размерность)
                public Point LocDimension { get { return VarLocDimension; } set { VarLocDimension = value; } }
                /// <summary>
                /// Pixel position of the grid's top-left cell on the 800×500 canvas. The move
                /// handle is drawn in the 20×20 square just above and to the left of it.
                /// </summary>
                Point VarCoorTop;              //Координаты верхнего левого края карты глубин
                public Point CoorTop { get { return VarCoorTop; } set { VarCoorTop = value; } }

                string VarLocName;              //Название локации
                string VarLocSystemName;        //Системное название локации
                Point VarLocIconCoor;           //Координаты иконки локации
                Image VarLocPhoto;               //Изображение на локацию
                /// <summary>
                /// Row-major order: the zero-based cell at row r, column c sits at index r*X + c,
                /// so with X = 4 the cell at row 2, column 1 is index 9.
                /// </summary>
                List<SectorClass> VarSectorList;            //Список секторов, отражающих текущие данные по глубине
                Dictionary<string, FishClass> VarFishList;         //Список рыб, которые присутствуют на локации

                public string LocName { get { return VarLocName; } set { VarLocName = value; } }                //Свойство. Возвращает/устанавливает имя локации
                public string LocSystemName { get { return VarLocSystemName; } set { VarLocSystemName = value; } }      //Свойство. Возвращает/устанавливает системное имя локации
                public Point LocIconCoor { get { return VarLocIconCoor; } set { VarLocIconCoor = value; } }        //Свойство. Возвращает/устанавливает координаты иконки локации
                public Image LocPhoto { get { return VarLocPhoto; } set { VarLocPhoto = value; } }                 //Свойство. Возвращает/устанавливает фотографию локации
                public List<SectorClass> SectorList { get { return VarSectorList; } set { VarSectorList = value; } }          //Свойство. Возвращает/устанавливает список секторов, указывающих глубину и присутствие коряг
                public Dictionary<string, FishClass> FishList { get { return VarFishList; } set { VarFishList = value; } }       //Свойство. Возвращает/устанавливает список рыб, присутствующих на водоеме

                public LocationClass(string pLocName, string pLocSystemName, Point pIconCoor, int pBitQual)
                {
                    VarLocIconCoor = pIconCoor;                     //Создание координат проставленной иконки локации
                    VarLocName = pLocName;                          //Установка имени локации
                    VarLocPhoto = null;                             //Создание фонового изображения локации
                    VarLocSystemName = pLocSystemName;              //Установка системного имени локации
                    VarSectorList = new List<SectorClass>();        //Создание списка секторов
                    VarFishList = new Dictionary<string, FishClass>();    //Создание списка рыб
                    VarCoorTop = new Point(-1, -1);                 //Точка слевого края карты глубин
                    VarBitQuality = pBitQual;                       //качество на "хоть попасть на крючок" по умолчанию
                    VarLocDimension = new Point(-1, -1);            //размерность игрового мира для карты глубин, (нет нет размерности)
                    ReservCopy = null;                              //БУФЕР - установка в ноль
                }

                /// <summary>
                /// Fills each column top to bottom. Row 0 is set to pMaxDep, and each later row
                /// steps from the row above, either shallower toward pMinDep or deeper, with a
                /// direction flag that can flip at random on each row. SectorList must hold
                /// LocDimension.X*LocDimension.Y sectors as CreateGrid builds them. Any exception,
                /// such as dividing by a zero row count after ClearGrid, ends in a message box and
                /// keeps the rows written so far.
                /// </summary>
                public void GenDepthMap(int pMinDep, int pMaxDep, int pFilter)
                {
                    try
                    {
                        // Raz is the depth span. EStart, the span divided by the row count, is the
                        // fixed base step used when moving deeper. With pMaxDep 200, pMinDep 20
                        // and 10 rows, Raz is 180 and EStart is 18. A span of zero or less skips
                        // generation.
                        int Raz = pMaxDep - pMinDep;
                        int ECurrDep = Raz / LocDimension.Y;
                        int EStart = ECurrDep;
                        int LastStep = 1;
                        if (Raz > 0)
                        {
                            for (int i = 1; i < LocDimension.X + 1; i++)
                            {
                                ECurrDep = Raz / LocDimension.Y;
                                // Each column starts heading shallower (LastStep = 1) from the
                                // full depth in its top row.
                                LastStep = 1;
                                SectorList[i - 1].Depth = pMaxDep;
                                for (int j = 2; j < LocDimension.Y + 1; j++)
                                {
                                    int Step = 0;
                                    // While heading shallower, a flip happens when Step is 0, a
                                    // 1-in-(16 - pFilter) chance, so a larger pFilter flips more
                                    // often. A pFilter of 0 gives 1 in 16, 14 gives 1 in 2, and 15
                                    // or 16 flip on every row; above 16, Random.Next throws. While
                                    // heading deeper, the chance to flip back is 1 in 2.
                                    if (LastStep > 0)
                                    {
                                        Step = WorldRandom.Next(0, 16 - pFilter);
                                    }
                                    else
                                    {
                                        Step = WorldRandom.Next(0, 2);
                                    }
                                    if (Step == 0)
                                    {
                                        LastStep *= -1;
                                    }
                                    // In the last rows of a column (where Y - j is at most 2), the
                                    // direction is forced shallower after the flip test, so those
                                    // rows always step toward pMinDep.
                                    if ((LocDimension.Y - j) <= 2)
                                    {
                                        LastStep = 1;
                                    }

                                    // CurSec is the cell in the row above (zero-based row j - 2)
                                    // and NewSec is the cell being written (row j - 1), both in
                                    // column i - 1.
                                    int CurSec = ((j - 2) * LocDimension.X) + (i - 1);
                                    int NewSec = ((j - 1) * LocDimension.X) + (i - 1);
                                    int ToDepth = 0;
                                    if (LastStep > 0)
                                    {
                                        // Moving shallower spreads the remaining depth above
                                        // pMinDep over the rows left, then picks a random step
                                        // from half of that up to one and a half times it. With
                                        // the row above at 200, pMinDep 20 and 10 rows, j = 2
                                        // gives 180 / 9 = 20, a step of 10 to 29 and a new depth
                                        // of 171 to 190.
                                        ECurrDep = (SectorList[CurSec].Depth - pMinDep) / (LocDimension.Y + 1 - j);
                                        int EcurSmall = ECurrDep / 2;
                                        ECurrDep = WorldRandom.Next(EcurSmall, ECurrDep + EcurSmall);
                                        ToDepth = SectorList[CurSec].Depth - ECurrDep;
                                    }
                                    else
                                    {
                                        // Moving deeper uses the fixed base step instead: with
                                        // EStart 18 the step is Next(9, 27), so 9 to 26 is added
                                        // to the row above.
                                        ECurrDep = EStart;
                                        int EcurSmall = ECurrDep / 2;
                                        ECurrDep = WorldRandom.Next(EcurSmall, ECurrDep + EcurSmall);
                                        ToDepth = SectorList[CurSec].Depth + ECurrDep;
                                    }

                                    // Both directions are clamped into [pMinDep, pMaxDep], so a
                                    // deeper step from a full-depth cell stays at pMaxDep.
                                    if (ToDepth < pMinDep)
                                    {
                                        ToDepth = pMinDep;
                                    }

                                    if (ToDepth > pMaxDep)
                                    {
                                        ToDepth = pMaxDep;
                                    }

                                    SectorList[NewSec].Depth = ToDepth;
                                }
                            }
                        }
                    }
                    catch (Exception er)
                    {
                        MessageBox.Show(er.Message);
                    }
                }

                /// <summary>
                /// Replaces the location's grid with one sized from a pixel area: pSize is divided
                /// into 30×20 cells, each set to pDefDep with no snag. A top-left point outside the
                /// open range (0, 0)–(800, 500) leaves the grid unchanged without a message.
                /// </summary>
                public void CreateGrid(Point pTop, Point pSize, int pDefDep)
                {
                    try
                    {
                        if (((pTop.X > 0) && (pTop.Y > 0)) && ((pTop.X < 800) && (pTop.Y < 500)))
                        {
                            // Integer division with a floor of one cell in each direction: pSize
                            // (95, 45) gives 3 columns and 2 rows, six sectors in all, and (10,
                            // 10) still gives one cell.
                            int XCount = pSize.X / 30;
                            int YCount = pSize.Y / 20;
                            if (XCount < 1)
                            {
                                XCount = 1;
                            }
                            if (YCount < 1)
                            {
                                YCount = 1;
                            }
                            // Setting the origin and dimension and then rebuilding the list keeps
                            // SectorList.Count equal to X*Y. PrintLocation, SetSector and
                            // GenDepthMap all index the list on that basis.
                            CoorTop = pTop;
                            LocDimension = new Point(XCount, YCount);
                            SectorList.Clear();
                            int Sum = XCount * YCount;
                            for (int i = 1; i < (Sum) + 1; i++)
                            {
                                SectorList.Add(new SectorClass(pDefDep, false));
                            }
                        }
                    }
                    catch (Exception er)
                    {
                        MessageBox.Show("Ошибка создания сетки дна. " + er.Message);
                    }
                }

            }
        }

        /// <summary>
        /// After LoadMap this holds only the loaded map, keyed by its system name.
        /// </summary>
        Dictionary<string, MapClass> VarMapList;            //Список карт
        public Dictionary<string, MapClass> MapList { get { return VarMapList; } set { VarMapList = value; } }
        Image VarPhoto;                                             //Фотография текущей карты мира
        public Image Photo { get { return VarPhoto; } set { VarPhoto = value; } }           //Свойство. Возвращает/устанавливает фотографию текущей карты

        /// <summary>
        /// Nearly every command acts on this map. When it is null, they do nothing, return a
        /// failure value or show a message.
        /// </summary>
        MapClass VarCurrentMap;                                     //Указатель на текущую карту
        public MapClass CurrentMap { get { return VarCurrentMap; } set { VarCurrentMap = value; } }     //Свойство. возвращает/устанавливает текущую карту

        /// <summary>
        /// Icons read by LoadSource; any that fail to load stay null.
        /// </summary>
        Image VarLocIconDe;                                      //Иконка локации не выделенная
        Image VarLocIconAct;                                     //иконка локации текущая
        Image VarLocIconMove;                                    //иконка движения курсора перемещения окна с сеткой дна
        Image VarMapIconDe;                                      //Иконка карты не выделенная
        Image VarMapIconAct;                                     //Иконка карты текущая
        Color VarGridColor;                                      //Цвет сетки

        public Color GridColor { get { return VarGridColor; } set { VarGridColor = value; } }           //Свойство. Возвращает/устанавливает цвет сетки
        /// <summary>
        /// Starting depth for every sector of a newly created grid; CreateGridInLoc passes it to
        /// CreateGrid.
        /// </summary>
        int VarDefDepth;                                            //Глубина по умолчанию
        public int DefDepth { get { return VarDefDepth; } set { VarDefDepth = value; } }                //Свойство. Возвращает/устанавливает глубину по умолчанию
        /// <summary>
        /// Keyed by the fish display name read from Fish.txt. The location fish lists use the same
        /// key, and AddFishToLocation and SetFishFromSource use it to look up a system name.
        /// </summary>
        Dictionary<string, MapClass.LocationClass.FishClass> VarBaseFishList;  //Список рыб
        public Dictionary<string, MapClass.LocationClass.FishClass> BaseFishList { get { return VarBaseFishList; } }   //Свойство. Возвращает базу данных рыб
        /// <summary>
        /// Official regions from World.txt and user regions from world_user.txt, both keyed by
        /// display name. PrintRegion draws one inactive icon per entry.
        /// </summary>
        Dictionary<string, MapClass> VarBaseRegionList;     //База данных локаций
        public Dictionary<string, MapClass> BaseRegionList { get { return VarBaseRegionList; } }        //Свойство. Возвращает базу данных локаций
        /// <summary>
        /// Each bait dictionary maps a bait name to itself. Within this class they feed only
        /// CratePreferenceForMap.
        /// </summary>
        Dictionary<string, string> VarBaseColebList;        //База данных наживок типа колеблющихся блесен
        Dictionary<string, string> VarBaseCircList;         //База данных наживок типа циркулярных блесен
        Dictionary<string, string> VarBaseVoblerList;       //База данных наживок типа воблеры
        Dictionary<string, string> VarBaseTwisterList;      //База данных наживок типа твистеры

        /// <summary>
        /// конструктор
        /// </summary>
        public WorldMapClass()
        {
            // The collections are created before the loaders run because each loader adds into
            // them. Icons load first so that drawing can use them.
            VarMapList = new Dictionary<string, MapClass>();                //создаем список карт

            VarPhoto = null;
            VarCurrentMap = null;
            LoadSource();                                                   //загружаем служебные изображения

            VarDefDepth = 200;               //Глубина по умолчанию
            VarGridColor = Color.White;      //цвет сетки

            VarBaseFishList = new Dictionary<string, MapClass.LocationClass.FishClass>();  //База данных рыб
            VarBaseRegionList = new Dictionary<string, MapClass>();         //База данных регионов
            VarBaseCircList = new Dictionary<string, string>();             //База с наживками для циркулярных блесен
            VarBaseColebList = new Dictionary<string, string>();            //База с наживками для колеблющихся блесен
            VarBaseTwisterList = new Dictionary<string, string>();           //База с наживками для твистеров
            VarBaseVoblerList = new Dictionary<string, string>();            //База с наживками для воблеров

            // Loads fish, then regions, then baits. Each loader reports its own failure with a
            // message and keeps whatever it read before that point.
            LoadFishConfig();                                                   //Царужаем базу с рыбой
            LoadRegionConfig();                                                 //Загружаем базу с регионами
            LoadBaitConfig();                                                   //Загружаем базу с наживками
        }

        /// <summary>
        /// Очистить список карт
        /// </summary>
        public void ClearMaps()
        {
            // Drops every map and clears the current-map reference, so commands return their
            // no-map result until a map is loaded.
            VarMapList.Clear();
            VarCurrentMap = null;
        }

        /// <summary>
        /// Установка/Модификация параметров карты
        /// </summary>
        /// <param name="pName">Имя</param>
        /// <param name="pDayPrice">Цена суточной аренды</param>
        /// <param name="pHousePrice">Цена домика</param>
        /// <param name="pLevel">Уровень необходимый</param>
        /// <param name="pRating">Рейтинг</param>
        /// <param name="pDesc">Описание</param>
        /// <returns>Результат выполнения</returns>
        public bool SetMap(string pName, int pDayPrice, int pHousePrice, int pLevel, int pRating, string pDesc)
        {
            // Edits only the current map's fields; its MapList key, the system name, is left as it
            // is. Returns false when no map is current.
            try
            {
                if (VarCurrentMap != null)
                {
                    VarCurrentMap.MapName = pName;
                    VarCurrentMap.DayPrice = pDayPrice;
                    VarCurrentMap.HousePrice = pHousePrice;
                    VarCurrentMap.LevelNeed = pLevel;
                    VarCurrentMap.Rating = pRating;
                    VarCurrentMap.MapDescription = pDesc;
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Вывод на экран изображения карты Команда PrintedRegion
        /// </summary>
        /// <param name="pDesk">Ссылка на объект, куда выводить информацию (в данном случае первая вкладка)</param>
        /// <param name="pReadOnly">флаг только чтение</param>
        public void PrintRegion(PictureBox pDesk, bool pReadOnly)
        {
            try
            {
                // Draws a transparent 800×500 overlay for the region view. The background photo is
                // expected in the PictureBox's BackgroundImage and is not drawn here.
                Bitmap Img = new Bitmap(800, 500);  //Создаем изображение
                Graphics Grafed = Graphics.FromImage(Img);  //Создаем контекст для рисования на картинке
                Grafed.InterpolationMode = InterpolationMode.High;
                Grafed.TextRenderingHint = TextRenderingHint.AntiAlias;
                //отображаем неактивные иконки карт
                foreach (MapClass Mp in VarBaseRegionList.Values)
                {
                    // Each region icon is scaled to 17×17 at its IconCoor, with the name 19 pixels
                    // to its right. MapIcoSearch tests the same 17-pixel square.
                    Grafed.DrawImage(VarMapIconDe, new Rectangle(Mp.IconCoor.X, Mp.IconCoor.Y, 17, 17), 0, 0, VarMapIconDe.Width, VarMapIconDe.Height, GraphicsUnit.Pixel);
                    Grafed.DrawString(Mp.MapName, new Font("Arial", 8F, FontStyle.Regular), Brushes.Black, new PointF(Mp.IconCoor.X + (17 + 2), Mp.IconCoor.Y + 4));  //пишем название локации
                }
                // In editing mode, the current map's icon is drawn again on top with the active
                // image and a larger bold label, covering its inactive copy if the map is also in
                // the region list.
                if (!pReadOnly)
                {
                    //отображаем активную иконку карты
                    if (VarCurrentMap != null)
                    {
                        Grafed.DrawImage(VarMapIconAct, new Rectangle(VarCurrentMap.IconCoor.X, VarCurrentMap.IconCoor.Y, 17, 17), 0, 0, VarMapIconAct.Width, VarMapIconAct.Height, GraphicsUnit.Pixel);
                        Grafed.DrawString(VarCurrentMap.MapName, new Font("Arial", 9F, FontStyle.Bold), Brushes.Black, new PointF(VarCurrentMap.IconCoor.X + (17 + 2), VarCurrentMap.IconCoor.Y + 3));  //пишем название карты
                    }
                }
                // Without a background photo, two lines of message text are drawn in the top-left
                // corner so the user sees why the view is empty.
                if (pDesk.BackgroundImage == null)      //Если в поле для изображения пусто, то показываем сообщения для загрузки изображения карты
                {
                    SolidBrush Brus = new SolidBrush(Color.Black);
                    Grafed.DrawString("Нет изображения", new System.Drawing.Font("Verdana", 14.25F, FontStyle.Bold), Brus, new PointF(20, 20));
                    Grafed.DrawString("Программа не смогла найти файл изображения региона!", new System.Drawing.Font("Verdana", 10.25F, FontStyle.Regular), Brus, new PointF(20, 50));
                }
                // The graphics context is released before the bitmap is handed to the control. The
                // previous image is disposed only after the new one is assigned, so the control
                // does not hold a disposed image.
                Grafed.Dispose();
                pDesk.Refresh();
                Image VarOldImage = pDesk.Image;     //прежнее изображение освобождается
                pDesk.Image = Img;
                if (VarOldImage != null)
                {
                    VarOldImage.Dispose();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Вывод на экран карты мира Команда PrintMap
        /// </summary>
        /// <param name="pDesk">Ссылка на объект, куда выводить информацию (в данном случае вторая вкладка)</param>
        public void PrintMap(PictureBox pDesk)
        {
            try
            {
                // Draws the current map's location icons onto a transparent 800×500 overlay for
                // the map view, using the same quality settings and the same message fallback as
                // the other views.
                Bitmap Img = new Bitmap(800, 500);  //Создаем изображение
                Graphics Grafed = Graphics.FromImage(Img);  //Создаем контекст для рисования на картинке
                Grafed.SmoothingMode = SmoothingMode.HighQuality;
                Grafed.PixelOffsetMode = PixelOffsetMode.HighQuality;
                Grafed.InterpolationMode = InterpolationMode.High;
                Grafed.CompositingQuality = CompositingQuality.HighQuality;
                Grafed.TextRenderingHint = TextRenderingHint.AntiAlias;
                //отображаем иконки локаций
                if (VarCurrentMap != null)
                {
                    foreach (MapClass.LocationClass Loc in VarCurrentMap.LocList.Values)
                    {
                        // A reference comparison with CurLoc picks the active icon. Icons are
                        // drawn at their natural size, while LocIcoSearch and SelectLocation
                        // hit-test a 25×25 square from the same point.
                        if (VarCurrentMap.CurLoc == Loc)    //если локация является текущей для карты
                        {
                            Grafed.DrawImage(VarLocIconAct, Loc.LocIconCoor);   //то отрисовать актуальную иконку
                        }
                        else
                        {
                            Grafed.DrawImage(VarLocIconDe, Loc.LocIconCoor);    //иначе иконку локации, отбой"
                        }
                        // The label sits 30 pixels below the icon's top-left point.
                        Grafed.DrawString(Loc.LocName, new Font("Arial", 8.25F, FontStyle.Bold), Brushes.Black, new PointF(Loc.LocIconCoor.X, Loc.LocIconCoor.Y + 30));  //пишем название локации
                    }
                }
                if (pDesk.BackgroundImage == null)              //если полеззазгрузки фоновой картинки пустой, то выдаем информацию и линии
                {
                    SolidBrush Brus = new SolidBrush(Color.Black);
                    Grafed.DrawString("Нет изображения", new System.Drawing.Font("Verdana", 14.25F, FontStyle.Bold), Brus, new PointF(20, 20));
                    Grafed.DrawString("Для начала работы нобходимо загрузить фон (вид на водоем сверху)", new System.Drawing.Font("Verdana", 10.25F, FontStyle.Regular), Brus, new PointF(20, 50));
                }
                Grafed.Dispose();
                pDesk.Refresh();
                Image VarOldImage = pDesk.Image;     //прежнее изображение освобождается
                pDesk.Image = Img;
                if (VarOldImage != null)
                {
                    VarOldImage.Dispose();
                }
            }
            catch (Exception er)   //выводим информацию об ошибке
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// команда PrintLocation вывод на экран сетки дна
        /// </summary>
        /// <param name="pLocSysName">системное имя локации</param>
        /// <param name="pDesk">ссылка на объект, с оторого берутся параметры для вывода</param>
        public void PrintLocation(string pLocSysName, PictureBox pDesk)
        {
            try
            {
                MapClass.LocationClass VarLoc;
                // Does nothing when no map is current or the name is not in LocList, leaving the
                // old image in place.
                if ((VarCurrentMap != null) && (VarCurrentMap.LocList.TryGetValue(pLocSysName, out VarLoc)))
                {
                    Bitmap Img = new Bitmap(800, 500);  //Создаем изображение
                    Graphics Grafed = Graphics.FromImage(Img);  //Создаем контекст для рисования на картинке
                    Grafed.SmoothingMode = SmoothingMode.HighQuality;
                    Grafed.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    Grafed.InterpolationMode = InterpolationMode.High;
                    Grafed.CompositingQuality = CompositingQuality.HighQuality;
                    Grafed.TextRenderingHint = TextRenderingHint.AntiAlias;
                    //Отображение изображения состояния вначале
                    if (VarLoc.LocDimension.X > 0)
                    {
                        SolidBrush Brs = new SolidBrush(VarGridColor);
                        Pen Pn = new Pen(VarGridColor, 1);
                        Pen PnSnag = new Pen(VarGridColor, 4);
                        Font Fnt = new Font("Arial", 8, FontStyle.Regular);
                        // The move handle occupies the 20×20 square ending at CoorTop, the same
                        // square that CheckCoorMove accepts as a drag start.
                        Grafed.DrawImage(VarLocIconMove, new Rectangle(VarLoc.CoorTop.X - 20, VarLoc.CoorTop.Y - 20, 20, 20), 0, 0, VarLocIconMove.Width, VarLocIconMove.Height, GraphicsUnit.Pixel);   //Рисуем изображение иконки перемещения окна с сеткой
                        float CurX = 0;
                        float CurY = 0;
                        int Xk = 0;
                        int Yk = 0;
                        // Yi and Xi are one-based and index the sector as (Yi-1)*X + Xi-1, while
                        // Xk and Yk are the same positions counted from zero for pixel placement.
                        // With CoorTop (100, 50), the cell at Xk 2, Yk 1 is drawn at (160, 70).
                        for (int Yi = 1; Yi < VarLoc.LocDimension.Y + 1; Yi++)  //циклы с координатами для вывода сетки дна
                        {
                            for (int Xi = 1; Xi < VarLoc.LocDimension.X + 1; Xi++)
                            {
                                CurX = (Xk * 30) + VarLoc.CoorTop.X;
                                CurY = (Yk * 20) + VarLoc.CoorTop.Y;

                                // Each cell shows its depth 3 pixels right and 5 pixels down from
                                // its corner. A snag cell differs only by its 4-pixel border.
                                if (VarLoc.SectorList[((Yi - 1) * VarLoc.LocDimension.X) + Xi - 1].Snag)   //если в секторе коряга
                                {
                                    Grafed.DrawString(VarLoc.SectorList[((Yi - 1) * VarLoc.LocDimension.X) + Xi - 1].Depth.ToString(), Fnt, Brs, new PointF(CurX + 3, CurY + 5));
                                    Grafed.DrawRectangle(PnSnag, CurX, CurY, 30, 20);
                                }
                                else
                                {
                                    Grafed.DrawString(VarLoc.SectorList[((Yi - 1) * VarLoc.LocDimension.X) + Xi - 1].Depth.ToString(), Fnt, Brs, new PointF(CurX + 3, CurY + 5));
                                    Grafed.DrawRectangle(Pn, CurX, CurY, 30, 20);
                                }
                                Xk++;
                            }
                            Xk = 0;
                            Yk++;
                        }
                    }
                    if (pDesk.BackgroundImage == null)      //Если рисовать сетку не на чем, то рисуем полое, и сообщения об этом
                    {
                        SolidBrush Brus = new SolidBrush(Color.Black);
                        Grafed.DrawString("Нет изображения", new System.Drawing.Font("Verdana", 14.25F, FontStyle.Bold), Brus, new PointF(20, 20));
                        Grafed.DrawString("Для начала работы нобходимо загрузить фон (Фотография локации)", new System.Drawing.Font("Verdana", 10.25F, FontStyle.Regular), Brus, new PointF(20, 50));
                    }
                    Grafed.Dispose();
                    pDesk.Refresh();
                    Image VarOldImage = pDesk.Image;     //прежнее изображение освобождается
                    pDesk.Image = Img;
                    if (VarOldImage != null)
                    {
                        VarOldImage.Dispose();
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Подгружаем иконки
        /// </summary>
        private void LoadSource()
        {
            try
            {
                // Icons are read from the Images folder under the start-up folder in this order.
                // The first file that fails stops the rest, leaving those fields null, and a
                // single message is shown.
                VarLocIconDe = Image.FromFile(Application.StartupPath + "/Images/blackkrug.png");        //загружаем иконку локации не выделенную
                VarLocIconAct = Image.FromFile(Application.StartupPath + "/Images/blackkrug_act.png");    //иконка текущей локации
                VarLocIconMove = Image.FromFile(Application.StartupPath + "/Images/move.png");            //иконка занчка перемещения курсора передвижения сетки дна 
                VarMapIconDe = Image.FromFile(Application.StartupPath + "/Images/map_de.png");           //загружаем иконку карты неактивную
                VarMapIconAct = Image.FromFile(Application.StartupPath + "/Images/map_act.png");          //загружаем иконку карты актиыную
            }
            catch
            {
                MessageBox.Show("Ошибка загрузки файлов ресурсов!");
            }
        }

        /// <summary>
        /// Поиск иконки локации (клик на определенных координатах)
        /// </summary>
        /// <param name="pCurCoor">Координаты клика</param>
        /// <returns>системное имя локации</returns>
        public string LocIcoSearch(Point pCurCoor)
        {
            try
            {
                // Returns the system name of the first location, in dictionary enumeration order,
                // whose 25×25 square from LocIconCoor contains the point, edges included. An empty
                // string means no hit or no current map.
                if (VarCurrentMap != null)
                {
                    foreach (MapClass.LocationClass Loc in VarCurrentMap.LocList.Values)
                    {
                        if (pCurCoor.X >= Loc.LocIconCoor.X)
                        {
                            if (pCurCoor.X <= Loc.LocIconCoor.X + 25)
                            {
                                if (pCurCoor.Y >= Loc.LocIconCoor.Y)
                                {
                                    if (pCurCoor.Y <= Loc.LocIconCoor.Y + 25)
                                    {
                                        return Loc.LocSystemName;
                                    }
                                }
                            }
                        }
                    }
                    return string.Empty;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch { return string.Empty; }
        }

        /// <summary>
        /// Нахождение курсора на Иконке активного города (карты)
        /// </summary>
        /// <param name="pCurCoor"></param>
        /// <returns></returns>
        public bool MapIcoSearch(Point pCurCoor)
        {
            try
            {
                // True when the point lies in the current map's 17×17 icon square, edges included.
                // Other regions' icons are not tested.
                if (VarCurrentMap != null)
                {
                    if (pCurCoor.X >= VarCurrentMap.IconCoor.X)
                    {
                        if (pCurCoor.X <= VarCurrentMap.IconCoor.X + 17)
                        {
                            if (pCurCoor.Y >= VarCurrentMap.IconCoor.Y)
                            {
                                if (pCurCoor.Y <= VarCurrentMap.IconCoor.Y + 17)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch { return false; }
        }

        /// <summary>
        /// Установить выделение иконки активной локации
        /// </summary>
        /// <param name="pCurCoor">Координаты клика</param>
        /// <returns>системное имя локации</returns>
        public string SelectLocation(Point pCurCoor)
        {
            try
            {
                // Same hit test as LocIcoSearch, but a hit also makes that location the map's
                // CurLoc, which PrintMap then highlights. A miss leaves CurLoc unchanged.
                if (VarCurrentMap != null)
                {
                    foreach (MapClass.LocationClass Loc in VarCurrentMap.LocList.Values)
                    {
                        if (pCurCoor.X >= Loc.LocIconCoor.X)
                        {
                            if (pCurCoor.X <= Loc.LocIconCoor.X + 25)
                            {
                                if (pCurCoor.Y >= Loc.LocIconCoor.Y)
                                {
                                    if (pCurCoor.Y <= Loc.LocIconCoor.Y + 25)
                                    {
                                        VarCurrentMap.CurLoc = Loc;
                                        return Loc.LocSystemName;
                                    }
                                }
                            }
                        }
                    }
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Перемежение иконки локаци по координатам
        /// </summary>
        /// <param name="pLocName">системное имя локации</param>
        /// <param name="pCurCoor">координаты</param>
        public void LocIconMove(string pLocName, Point pCurCoor)
        {
            try
            {
                MapClass.LocationClass VarLoc;
                // Moves the icon to the given point without clamping; an unknown name or a missing
                // map does nothing.
                if ((VarCurrentMap != null) && VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc))
                {
                    VarLoc.LocIconCoor = pCurCoor;      //перемещение иконки локации
                }
            }
            catch { }
        }

        /// <summary>
        /// Перемещение иконки водоема по координатам
        /// </summary>
        /// <param name="pCurCoor">координаты</param>
        public void MapIconMove(Point pCurCoor)
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    // Clamps the icon's top-left corner to x 2..620 and y 2..360 of the 800×500
                    // region view; for example, (700, 10) becomes (620, 10).
                    int LocX = pCurCoor.X;
                    int LocY = pCurCoor.Y;
                    if (LocX < 2) { LocX = 2; }       //Если пересекает левый край окна карты мира то удерживаем на границе
                    if (LocY < 2) { LocY = 2; }       //Верхний край
                    if (LocX > 800 - 180) { LocX = 800 - 180; }       //правый край
                    if (LocY > 500 - 140) { LocY = 500 - 140; }       //нижний край
                    VarCurrentMap.IconCoor = new Point(LocX, LocY);
                }
            }
            catch { }
        }

        /// <summary>
        /// Команда ClearGrid - очистка сетки дна локации
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        public void ClearGrid(string pLocName)
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    MapClass.LocationClass VarLoc;
                    if (VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc))
                    {
                        // Empties the sectors and sets the dimension and origin to (0, 0), which
                        // the X > 0 tests then treat as no grid.
                        VarLoc.SectorList.Clear();
                        VarLoc.LocDimension = new Point(0, 0);
                        VarLoc.CoorTop = new Point(0, 0);
                    }
                    else
                    {
                        MessageBox.Show("Локация не найдена!");
                    }
                }
                else
                {
                    MessageBox.Show("Карта не найдена!");
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Команда CreateGrid - создание сетки дна из секторов с определенными размерами
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        /// <param name="pSize">Размер окна, размер в игровых единицах (один такой единицы одна клетка в окне программы)</param>
        /// <param name="pTop">координаты левого верхнего угла окна</param>
        public void CreateGridInLoc(string pLocName, Point pTop, Point pSize)
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    MapClass.LocationClass VarLoc;
                    if (VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc))
                    {
                        // Every sector of the new grid takes the editor's DefDepth, 200 unless
                        // changed.
                        VarLoc.CreateGrid(pTop, pSize, VarDefDepth);
                    }
                    else
                    {
                        MessageBox.Show("Локация не найдена!");
                    }
                }
                else
                {
                    MessageBox.Show("Карта не найдена!");
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Команда GetLocPhoto - Получить фоновое изображение локации
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        /// <returns>фоновое изображение локации Image</returns>
        public Image GetLocPhoto(string pLocName)
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    MapClass.LocationClass VarLoc;
                    if (VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc))
                    {
                        // Returns the location's own image object. Null means an unknown location,
                        // no current map or no photo.
                        return VarLoc.LocPhoto;
                    }
                    return null;
                }
                return null;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                return null;
            }
        }

        /// <summary>
        /// Команда CheckCoorMove - проверка возможности перемещения сетки дна на локации
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        /// <param name="pCoor">Координаты клика</param>
        /// <returns>возможность перемещения карты - bool</returns>
        public bool CheckCoorMove(string pLocName, Point pCoor)
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    MapClass.LocationClass VarLoc;
                    if (VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc))
                    {
                        // The drag handle counts only when a grid exists. The test matches the
                        // 20×20 handle that PrintLocation draws above and to the left of CoorTop.
                        if (VarLoc.LocDimension.X > 0)
                        {
                            if ((pCoor.X >= VarLoc.CoorTop.X - 20) && (pCoor.X <= VarLoc.CoorTop.X))   //проверка по размерам иконки перемещения
                            {
                                if ((pCoor.Y >= VarLoc.CoorTop.Y - 20) && (pCoor.Y <= VarLoc.CoorTop.Y))
                                {
                                    return true;          //проверка прошла, можно переносить окно с сеткой
                                }
                            }
                            return false;   //Проверка не прошла возможность переноса сетки не подтверждена
                        }
                        else
                        {
                            return false;   //Сетка отсутствует!
                        }
                    }
                    else
                    {
                        return false;   //локация не найдена
                    }
                }
                else
                {
                    return false;       //Карта не выбрана
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                return false;
            }
        }

        /// <summary>
        /// Команда LocGridMove - Перемещение сетки на локации
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        /// <param name="pCoor">Координаты</param>
        /// <returns>успешно ли</returns>
        public bool LocGridMove(string pLocName, Point pCoor)
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    MapClass.LocationClass VarLoc;
                    if (VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc))
                    {
                        if (VarLoc.LocDimension.X > 0)
                        {
                            // Clamps the grid's top-left corner so the handle keeps 3 pixels of
                            // room on the left and top, and the grid stays inside 800×500. With 10
                            // columns (300 pixels), a target x of 600 becomes 500. The right and
                            // bottom clamps run last, so a grid wider than 797 pixels ends with x
                            // below 3.
                            int LocX = pCoor.X;
                            int LocY = pCoor.Y;
                            if (LocX < 3)
                            {
                                LocX = 3;       //Если пересекает левый край окна карты мира то удерживаем на границе окна(оставлено немного места для иконки перемещения)
                            }
                            if (LocY < 3)       //удерживаем на границе верхней
                            {
                                LocY = 3;
                            }
                            if (LocX + (VarLoc.LocDimension.X * 30) > 800) //правая граница
                            {
                                LocX = 800 - (VarLoc.LocDimension.X * 30);
                            }
                            if (LocY + (VarLoc.LocDimension.Y * 20) > 500)  //нижняя граница
                            {
                                LocY = 500 - (VarLoc.LocDimension.Y * 20);
                            }
                            VarLoc.CoorTop = new Point(LocX, LocY);
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                return false;
            }
        }

        /// <summary>
        /// Команда SetLocPhoto - установка фона локации
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        /// <param name="pPhoto">изображение фона локации</param>
        public void SetLocPhoto(string pLocName, Image pPhoto)
        {
            try
            {
                MapClass.LocationClass VarLoc;
                if ((VarCurrentMap != null) && VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc))
                {
                    // Stores the image reference as given. CheckMapForExport requires a photo for
                    // each location, and ExportMap saves it as JPEG.
                    VarLoc.LocPhoto = pPhoto;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Команда SetLocSettings - установка настроек локации
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        /// <param name="pNewName">Новое имя локации</param>
        /// <param name="pBitQual">Качество хоть на "Попасть на крючок"</param>
        public void SetLocSettings(string pLocName, string pNewName, int pBitQual)
        {
            try
            {
                MapClass.LocationClass VarLoc;
                if ((VarCurrentMap != null) && (VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc)))
                {
                    // Only the display name and bite quality change; the LocList key stays the old
                    // system name.
                    VarLoc.LocName = pNewName;
                    VarLoc.BitQuality = pBitQual;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Команда GetFishList - получить список рыбы на определенной локации
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        /// <returns>список рыб на локации</returns>
        public Dictionary<string, MapClass.LocationClass.FishClass> GetFishList(string pLocName)
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    MapClass.LocationClass VarLoc;
                    if (VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc))
                    {
                        // Returns the location's own dictionary, so changes the caller makes apply
                        // to the location directly. Null means no map or no such location.
                        return VarLoc.FishList;
                    }
                    return null;
                }
                return null;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Команда AddFishToLocation - добавить рыбу во множество возможных обитателей локации
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        /// <param name="pFishName">системное имя рыбы</param>
        /// <returns>возможность</returns>
        public bool AddFishToLocation(string pLocName, string pFishName)
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    MapClass.LocationClass VarLoc;
                    if (VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc))
                    {
                        // Total of all shares already on the location; for example, three fish at
                        // 300, 400 and 299 sum to 999.
                        int Summ = 0;
                        foreach (MapClass.LocationClass.FishClass Fish in VarLoc.FishList.Values)
                        {
                            Summ += Fish.FishPerc;
                        }

                        MapClass.LocationClass.FishClass VarFish;
                        // A fish is added only if it is absent and the total is below 1000. It
                        // starts at a share of 1, so a total of 999 becomes exactly 1000 and any
                        // further add is refused.
                        if (!VarLoc.FishList.TryGetValue(pFishName, out VarFish) && Summ < 1000)
                        {
                            // pFishName is a display-name key into BaseFishList. A name not in
                            // that list throws, and the catch returns false after a message.
                            MapClass.LocationClass.FishClass Fish = new MapClass.LocationClass.FishClass(pFishName, VarBaseFishList[pFishName].FishSystemName);
                            Fish.FishPerc = 1;
                            Fish.FishSize = 100;
                            VarLoc.FishList.Add(pFishName, Fish);
                            SortFish(VarLoc.FishList);
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Команда SetFish - установить парметры рыбы на локации
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        /// <param name="pFishName">системное имя рыбы</param>
        /// <param name="pSize">размер</param>
        /// <param name="pKolVo">количество</param>
        /// <returns>возможность</returns>
        public bool SetFish(string pLocName, string pFishName, int pSize, int pKolVo)
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    MapClass.LocationClass VarLoc;
                    if (VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc))
                    {
                        int Summ = 0;
                        foreach (MapClass.LocationClass.FishClass Fish in VarLoc.FishList.Values)
                        {
                            Summ += Fish.FishPerc;
                        }
                        MapClass.LocationClass.FishClass VarFish;
                        if (VarLoc.FishList.TryGetValue(pFishName, out VarFish))
                        {
                            // The new count replaces this fish's old share in the total. With a
                            // total of 1000 and this fish at 200, a count of 250 gives 1050 and is
                            // refused, while 150 gives 950 and is kept. Size is checked only
                            // against the upper bound of 100.
                            if ((pSize <= 100) && ((Summ + pKolVo - VarFish.FishPerc) <= 1000))
                            {
                                VarFish.FishPerc = pKolVo;
                                VarFish.FishSize = pSize;
                                SortFish(VarLoc.FishList);
                                return true;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Команда SetFishFromSource - получить список рыбы из текста
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        /// <param name="pSource">текст</param>
        /// <returns></returns>
        public bool SetFishFromSource(string pLocName, string pSource)
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    MapClass.LocationClass VarLoc;
                    if (VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc))
                    {
                        Dictionary<string, MapClass.LocationClass.FishClass> TempList = new Dictionary<string, MapClass.LocationClass.FishClass>();
                        // Each non-empty line has the form name:count:size, where size may carry a
                        // percent sign. For example, a line ending ":300:80%" gives a share of 300
                        // and a size of 80.
                        string[] VarList = pSource.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                        for (int i = 0; i < VarList.Length; i++)
                        {
                            if (VarList[i].Length > 0)
                            {
                                string[] Records = VarList[i].Split(new char[] { ':' });
                                // The name must be a BaseFishList key. An unknown name, a missing
                                // field or a non-number throws, and the catch returns false with
                                // the location's list unchanged, because parsing fills a separate
                                // dictionary.
                                MapClass.LocationClass.FishClass Fish = new MapClass.LocationClass.FishClass(Records[0], VarBaseFishList[Records[0]].FishSystemName);
                                Fish.FishPerc = int.Parse(Records[1]);
                                string VPers = Records[2].Replace("%", "");
                                Fish.FishSize = int.Parse(VPers);
                                TempList.Add(Fish.FishName, Fish);
                            }
                        }
                        // The whole list is replaced at once and then sorted; a repeated name in
                        // the text throws during Add above and ends in false.
                        VarLoc.FishList = TempList;
                        SortFish(VarLoc.FishList);
                        return true;
                    }
                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Команда GetFishKolVo - получить количество определенной рыбы в локацин
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        /// <param name="pFishName">имя рыбы</param>
        /// <returns></returns>
        public int GetFishKolVo(string pLocName, string pFishName)
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    MapClass.LocationClass VarLoc;
                    if (VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc))
                    {
                        MapClass.LocationClass.FishClass Fish;
                        if (VarLoc.FishList.TryGetValue(pFishName, out Fish))
                        {
                            // Zero covers an absent fish as well as a missing location or map.
                            return Fish.FishPerc;
                        }
                        return 0;
                    }
                    return 0;
                }
                return 0;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }

        /// <summary>
        /// Команда RemoveFish - удалить определенную рыбу с локации
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        /// <param name="pFishName">имя рыбы</param>
        /// <returns></returns>
        public bool RemoveFish(string pLocName, string pFishName)
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    MapClass.LocationClass VarLoc;
                    if (VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc))
                    {
                        MapClass.LocationClass.FishClass Fish;
                        if (VarLoc.FishList.TryGetValue(pFishName, out Fish))
                        {
                            // Removal is followed by the same re-sort as the other fish edits.
                            VarLoc.FishList.Remove(pFishName);
                            SortFish(VarLoc.FishList);
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Команда SCurLoc - Установить текущую локацию
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        public void SetCurLocation(string pLocName)
        {
            try
            {
                MapClass.LocationClass VarLoc;
                if ((VarCurrentMap != null) && (VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc)))
                {
                    // Only a name found in the current map changes CurLoc; otherwise CurLoc is
                    // left as it is.
                    VarCurrentMap.CurLoc = VarLoc;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Команда GenDepthMap - создать карту глубин на локации
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        /// <param name="pMinDep">минимальная глубина</param>
        /// <param name="pMaxDep">максимальная глубина</param>
        /// <param name="pFilter">Флуктуация глубины (меньше - чаще происходит изменение)</param>
        public void GenDepthMap(string pLocName, int pMinDep, int pMaxDep, int pFilter)
        {
            try
            {
                MapClass.LocationClass VarLoc;
                if ((VarCurrentMap != null) && VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc))
                {
                    // Forwards to the location's generator, which expects a grid already built by
                    // CreateGrid.
                    VarLoc.GenDepthMap(pMinDep, pMaxDep, pFilter);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Команда SetSector - установка глубины и наличия коряги на дне в определенном секторе
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        /// <param name="pDepth">Глубина, которую необходимо установить в секторе</param>
        /// <param name="pSnag">Корягу ставим 1 - да, 0 - нет</param>
        /// <param name="pCoorCur">Координаты в последней точкеы</param>
        public void SetSector(string pLocName, int pDepth, bool pSnag, Point pCoorCur)
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    MapClass.LocationClass VarLoc;
                    if (VarCurrentMap.LocList.TryGetValue(pLocName, out VarLoc))
                    {
                        // MaxX and MaxY are the grid's right and bottom pixel edges. The point
                        // must lie strictly right of and below CoorTop and not past those edges,
                        // so a click on the top or left border line is ignored.
                        int MaxX = (VarLoc.LocDimension.X * 30) + VarLoc.CoorTop.X;
                        int MaxY = (VarLoc.LocDimension.Y * 20) + VarLoc.CoorTop.Y;
                        if (pCoorCur.X > VarLoc.CoorTop.X)
                        {
                            if ((pCoorCur.Y > VarLoc.CoorTop.Y) && (pCoorCur.X <= MaxX) && (pCoorCur.Y <= MaxY))
                            {
                                int EndX = pCoorCur.X - VarLoc.CoorTop.X;
                                int EndY = pCoorCur.Y - VarLoc.CoorTop.Y;
                                // Pixel offsets become a one-based column and row. With CoorTop
                                // (100, 50), a click at (165, 95) gives offsets 65 and 45, so
                                // column 3 and row 3. A click exactly on the right or bottom edge
                                // would give one past the last cell, so it is clamped back.
                                int VarX = (EndX / 30) + 1;
                                int VarY = (EndY / 20) + 1;
                                if (VarX > VarLoc.LocDimension.X)
                                {
                                    VarX = VarLoc.LocDimension.X;
                                }
                                if (VarY > VarLoc.LocDimension.Y)
                                {
                                    VarY = VarLoc.LocDimension.Y;
                                }
                                // One-based sector number: with 5 columns, row 3 and column 3 give
                                // 5*2 + 3 = 13, stored at list index 12.
                                int CurSector = (VarLoc.LocDimension.X * (VarY - 1)) + VarX;
                                if (pSnag)      //если ставим/снимаем корягу
                                {
                                    // A snag request toggles the flag and ignores pDepth;
                                    // otherwise only the depth is set.
                                    VarLoc.SectorList[CurSector - 1].Snag = !(VarLoc.SectorList[CurSector - 1].Snag);
                                }
                                else
                                {
                                    VarLoc.SectorList[CurSector - 1].Depth = pDepth;
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Локация не найдена!");
                    }
                }
                else
                {
                    MessageBox.Show("Карта не найдена!");
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Команда RestoreFromReserveCopy - восстановить из резервной копии
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        public void RestoreFromReserveCopy(string pLocName)
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    MapClass.LocationClass LocToRestore;
                    if (VarCurrentMap.LocList.TryGetValue(pLocName, out LocToRestore))
                    {
                        // Nothing happens without a pending snapshot. The restored object is a new
                        // instance, so it replaces both the dictionary entry and CurLoc;
                        // references held elsewhere still point to the old location.
                        if (LocToRestore.ReservCopy != null)
                        {
                            BinaryFormatter VarBinForm = new BinaryFormatter();
                            // Deserialize reads the rewound snapshot stream and produces a fresh
                            // LocationClass.
                            MapClass.LocationClass LoadedObj = (MapClass.LocationClass)VarBinForm.Deserialize(LocToRestore.ReservCopy);
                            VarCurrentMap.LocList[pLocName] = LoadedObj;
                            VarCurrentMap.CurLoc = LoadedObj;
                            // The old location's stream is closed and dropped once read. The new
                            // instance already has no snapshot, since that field is not
                            // serialized.
                            LocToRestore.ReservCopy.Close();
                            LocToRestore.ReservCopy = null;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Локация не найдена!");
                    }
                }
                else
                {
                    MessageBox.Show("Карта не найдена!");
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Команда CreateReserveCopy - создание резервной копии на случай отмены
        /// </summary>
        /// <param name="pLocName">системное имя локации имя</param>
        public void CreateReserveCopy(string pLocName)
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    MapClass.LocationClass LocToReserv;
                    if (VarCurrentMap.LocList.TryGetValue(pLocName, out LocToReserv))
                    {
                        // Serializes the whole location, photo included, into a memory stream kept
                        // on the location itself. A later call replaces the reference with a fresh
                        // snapshot.
                        BinaryFormatter VarBinForm = new BinaryFormatter();
                        LocToReserv.ReservCopy = new MemoryStream();
                        VarBinForm.Serialize(LocToReserv.ReservCopy, LocToReserv);
                        // Rewinding is needed so that Deserialize in RestoreFromReserveCopy reads
                        // from the first byte.
                        LocToReserv.ReservCopy.Seek(0, SeekOrigin.Begin);
                    }
                    else
                    {
                        MessageBox.Show("Локация не найдена!");
                    }
                }
                else
                {
                    MessageBox.Show("Карта не найдена!");
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Команда SaveMap - сохранение карты
        /// </summary>
        /// <param name="pFileName">имя файла куда сохраняем</param>
        /// <returns></returns>
        public bool SaveMap(string pFileName)
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    // Writes only the current map, with its locations, sectors, fish and images,
                    // in BinaryFormatter form. FileMode.Create overwrites an existing file, and
                    // LoadMap reads the same format back.
                    BinaryFormatter VarBinForm = new BinaryFormatter();
                    using (Stream VarMemoryStream = new FileStream(pFileName, FileMode.Create))
                    {
                        VarBinForm.Serialize(VarMemoryStream, VarCurrentMap);
                        VarMemoryStream.Close();
                    }
                    return true;
                }
                MessageBox.Show("Карта не найдена!");
                return false;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                return false;
            }
        }

        /// <summary>
        /// Команда CheckMapForExport - Проверка карты для выгрузки на локации сервера
        /// </summary>
        /// <returns></returns>
        public bool CheckMapForExport()
        {
            try
            {
                if (VarCurrentMap != null)
                {
                    // Checks run per location in dictionary order and stop at the first failure
                    // with a message naming the location. Fish shares must total exactly 1000, the
                    // location and the map need photos, and the depth grid must be built.
                    if (VarCurrentMap.LocList.Count <= 0)
                    {
                        MessageBox.Show("На карте нет ни одной локации.");
                        return false;
                    }
                    foreach (MapClass.LocationClass Loc in VarCurrentMap.LocList.Values)
                    {
                        int SumPoint = 0;
                        foreach (MapClass.LocationClass.FishClass Fish in Loc.FishList.Values)
                        {
                            SumPoint += Fish.FishPerc;
                        }
                        if (SumPoint != 1000)
                        {
                            MessageBox.Show("Количество рыб на локации не соответствует установленному стандарту (1000 шт.). Локация " + Loc.LocName);
                            return false;
                        }
                        if (Loc.LocPhoto == null)
                        {
                            MessageBox.Show("На локации не установлена фоновая фотография. Локация " + Loc.LocName);
                            return false;
                        }
                        // The map photo check sits inside the loop; it is reached because a map
                        // with no locations was already rejected above.
                        if (VarCurrentMap.MapPhoto == null)
                        {
                            MessageBox.Show("На карте не установлена фоновая фотография.");
                            return false;
                        }
                        if ((Loc.LocDimension.X <= 0) || (Loc.LocDimension.Y <= 0))
                        {
                            MessageBox.Show("На локации не построена карта глубин. Локация " + Loc.LocName);
                            return false;
                        }
                        if (Loc.FishList.Count <= 0)
                        {
                            MessageBox.Show("На локации нет рыбы. Локация " + Loc.LocName);
                            return false;
                        }
                    }
                    return true;
                }
                MessageBox.Show("Map is not found!");
                return false;
            }
            catch (Exception er)
            {
                MessageBox.Show("Error in CheckMapForExport: " + er.Message);
                return false;
            }
        }

        /// <summary>
        /// Команда ExportMap - выгрузка текущей карты в игру (Data\Maps\системное имя карты) и запись ее в world_user.txt
        /// </summary>
        /// <returns>успешно ли</returns>
        public bool ExportMap()
        {
            try
            {
                // Nothing is written unless the map passes every export check, which also ensures
                // that the photos and grids used below exist.
                if (!CheckMapForExport())
                {
                    return false;
                }
                string VarDataDir = Path.Combine(Application.StartupPath, "Data");
                // Files go to Data/Maps/<MapSystemName> under the start-up folder. CreateDirectory
                // leaves an existing folder in place, and files already in it are overwritten.
                string VarMapDir = Path.Combine(Path.Combine(VarDataDir, "Maps"), VarCurrentMap.MapSystemName);
                Directory.CreateDirectory(VarMapDir);
                VarCurrentMap.MapPhoto.Save(Path.Combine(VarMapDir, "map.jpg"), ImageFormat.Jpeg);     //фото водоема
                foreach (MapClass.LocationClass Loc in VarCurrentMap.LocList.Values)
                {
                    Loc.LocPhoto.Save(Path.Combine(VarMapDir, Loc.LocSystemName + ".jpg"), ImageFormat.Jpeg);     //фото локации
                    //данные локации: параметры, сетка дна по строкам (глубина:коряга), рыба (системное имя:количество:размер)
                    StreamWriter VarTw = new StreamWriter(Path.Combine(VarMapDir, Loc.LocSystemName + ".txt"), false);
                    // Each location gets a text file. It starts with name, system, icon, bite and
                    // grid lines, then has one sector line per cell in row-major order (depth, and
                    // snag as 1 or 0), then one line per fish with system name, share and size.
                    VarTw.WriteLine("name:" + Loc.LocName);
                    VarTw.WriteLine("system:" + Loc.LocSystemName);
                    VarTw.WriteLine("icon:" + Loc.LocIconCoor.X + ":" + Loc.LocIconCoor.Y);
                    VarTw.WriteLine("bite:" + Loc.BitQuality);
                    // The grid line carries columns, rows and the pixel origin, so a reader knows
                    // that the next X*Y lines are sectors; a 3×2 grid writes six sector lines.
                    VarTw.WriteLine("grid:" + Loc.LocDimension.X + ":" + Loc.LocDimension.Y + ":" + Loc.CoorTop.X + ":" + Loc.CoorTop.Y);
                    foreach (MapClass.LocationClass.SectorClass Sector in Loc.SectorList)
                    {
                        VarTw.WriteLine("sector:" + Sector.Depth + ":" + (Sector.Snag ? 1 : 0));
                    }
                    foreach (MapClass.LocationClass.FishClass Fish in Loc.FishList.Values)
                    {
                        VarTw.WriteLine("fish:" + Fish.FishSystemName + ":" + Fish.FishPerc + ":" + Fish.FishSize);
                    }
                    VarTw.Close();
                }
                // Bait preferences are written into the same map folder. A failure there stops the
                // export before world_user.txt is touched.
                if (!CratePreferenceForMap(VarCurrentMap.MapSystemName))
                {
                    return false;
                }
                //Строка водоема в пользовательских регионах; строка прежнего экспорта того же водоема заменяется
                string VarFileName = Path.Combine(VarDataDir, "world_user.txt");
                List<string> VarLines = new List<string>();
                if (File.Exists(VarFileName))
                {
                    foreach (string Line in File.ReadAllLines(VarFileName))
                    {
                        // Keeps every non-empty line whose first field differs from this map's
                        // system name, so re-exporting a map replaces its earlier line instead of
                        // adding another.
                        if ((Line != "") && (Line.Split(new char[] { ':' })[0] != VarCurrentMap.MapSystemName))
                        {
                            VarLines.Add(Line);
                        }
                    }
                }
                // Nine colon-separated fields in the order LoadRegionConfig parses them: system
                // name, name, icon x and y, day price, description, rating, level and house price.
                VarLines.Add(VarCurrentMap.MapSystemName + ":" + VarCurrentMap.MapName + ":" + VarCurrentMap.IconCoor.X + ":" + VarCurrentMap.IconCoor.Y + ":" + VarCurrentMap.DayPrice + ":" +
                    VarCurrentMap.MapDescription + ":" + VarCurrentMap.Rating + ":" + VarCurrentMap.LevelNeed + ":" + VarCurrentMap.HousePrice);
                File.WriteAllLines(VarFileName, VarLines.ToArray());
                // Reloading refreshes BaseRegionList so the region view includes the exported map.
                LoadRegionConfig();
                return true;
            }
            catch (Exception er)
            {
                MessageBox.Show("Error in ExportMap: " + er.Message);
                return false;
            }
        }

        /// <summary>
        /// Создание файла предпочтений на карте
        /// </summary>
        /// <param name="pMapName">Имя карты куда выгружать файл</param>
        private bool CratePreferenceForMap(string pMapName)
        {
            try
            {
                // Builds a preference table for every fish in BaseFishList, not only those on the
                // map. In each of the four bait groups, one randomly chosen bait gets 100 and
                // every other bait gets a random value from 1 to 100.
                Dictionary<string, PrefFish> Pref = new Dictionary<string, PrefFish>();
                List<string> ListColeb = new List<string>();
                List<string> ListCirc = new List<string>();
                List<string> ListVobler = new List<string>();
                List<string> ListTwister = new List<string>();
                int vMaxPer = 0;
                //Выгружаем наживки по типам для дальнейшего перебора
                foreach (string Item in VarBaseCircList.Values)
                {
                    ListCirc.Add(Item);
                }
                foreach (string Item in VarBaseColebList.Values)
                {
                    ListColeb.Add(Item);
                }
                foreach (string Item in VarBaseVoblerList.Values)
                {
                    ListVobler.Add(Item);
                }
                foreach (string Item in VarBaseTwisterList.Values)
                {
                    ListTwister.Add(Item);
                }

                //Перебор рыбы, и добавление наживки в предпочтения
                foreach (MapClass.LocationClass.FishClass Item in VarBaseFishList.Values)
                {
                    // The entry key joins the system name and the display name with a colon; it
                    // becomes the first part of the pref.txt line.
                    PrefFish PF = new PrefFish(Item.FishSystemName + ":" + Item.FishName);
                    //Определяем любимую наживку для каждого типа
                    vMaxPer = WorldRandom.Next(0, ListColeb.Count);
                    // An empty group gives Next(0, 0), which returns 0, and the loop then adds
                    // nothing for that group.
                    for (int i = 0; i < ListColeb.Count; i++)
                    {
                        int VarPer = 0;
                        if (i == vMaxPer)
                        {
                            VarPer = 100;
                        }
                        else
                        {
                            VarPer = WorldRandom.Next(1, 101);
                        }
                        PrefFish.PrefBait PB = new PrefFish.PrefBait(ListColeb[i], VarPer);
                        // ListBait is keyed by bait name across all four groups, so a name present
                        // in two groups throws here and the method returns false.
                        PF.ListBait.Add(PB.SystemName, PB);
                    }
                    vMaxPer = WorldRandom.Next(0, ListCirc.Count);
                    for (int i = 0; i < ListCirc.Count; i++)
                    {
                        int VarPer = 0;
                        if (i == vMaxPer)
                        {
                            VarPer = 100;
                        }
                        else
                        {
                            VarPer = WorldRandom.Next(1, 101);
                        }
                        PrefFish.PrefBait PB = new PrefFish.PrefBait(ListCirc[i], VarPer);
                        PF.ListBait.Add(PB.SystemName, PB);
                    }
                    vMaxPer = WorldRandom.Next(0, ListVobler.Count);
                    for (int i = 0; i < ListVobler.Count; i++)
                    {
                        int VarPer = 0;
                        if (i == vMaxPer)
                        {
                            VarPer = 100;
                        }
                        else
                        {
                            VarPer = WorldRandom.Next(1, 101);
                        }
                        PrefFish.PrefBait PB = new PrefFish.PrefBait(ListVobler[i], VarPer);
                        PF.ListBait.Add(PB.SystemName, PB);
                    }
                    vMaxPer = WorldRandom.Next(0, ListTwister.Count);
                    for (int i = 0; i < ListTwister.Count; i++)
                    {
                        int VarPer = 0;
                        if (i == vMaxPer)
                        {
                            VarPer = 100;
                        }
                        else
                        {
                            VarPer = WorldRandom.Next(1, 101);
                        }
                        PrefFish.PrefBait PB = new PrefFish.PrefBait(ListTwister[i], VarPer);
                        PF.ListBait.Add(PB.SystemName, PB);
                    }
                    // Keys are built from system and display names, and BaseFishList already
                    // refuses repeated display names, so one entry is added per base fish.
                    Pref.Add(PF.SystemName, PF);
                }

                //Сохраняем в виде файла на карте
                StreamWriter VarTw = new StreamWriter(Application.StartupPath + "\\Data\\Maps\\" + pMapName + "\\pref.txt", false);
                // Writes one line per fish: its key, '#', then name:percent pairs each followed by
                // a colon, as in sys:name#A:100:B:37:.
                foreach (PrefFish Item in Pref.Values)
                {
                    VarTw.WriteLine(Item.SystemName + "#" + Item.ToString());
                }
                VarTw.Close();
                return true;
            }
            catch (Exception er)
            {
                MessageBox.Show("Error in CratePreferenceForMap: " + er.Message);
                return false;
            }
        }

        /// <summary>
        /// Команда LoadMap - загрузка карты
        /// </summary>
        /// <param name="pFileName">имя файла загрузки</param>
        /// <returns>возможность</returns>
        public bool LoadMap(string pFileName)
        {
            try
            {
                // A missing file returns false without a message. Otherwise the file's map becomes
                // the only map and the current one.
                if (File.Exists(pFileName))
                {
                    //Из файла читаются только типы самой карты
                    BinaryFormatter VarBinForm = new BinaryFormatter();
                    // The binder limits which types the formatter may create while reading; a
                    // disallowed type raises a SerializationException, which the catch reports.
                    VarBinForm.Binder = new MapFileBinder();
                    MapClass VarLoadedMap;
                    using (Stream VarMemoryStream = File.Open(pFileName, FileMode.Open))
                    {
                        VarLoadedMap = (MapClass)VarBinForm.Deserialize(VarMemoryStream);
                        VarMemoryStream.Close();
                    }
                    // The old maps are cleared only after deserialization succeeds, so a failing
                    // file leaves the current map in place.
                    VarMapList.Clear();
                    VarCurrentMap = VarLoadedMap;
                    VarMapList.Add(VarLoadedMap.MapSystemName, VarLoadedMap);
                    return true;
                }
                return false;
            }
            catch (Exception er)
            {
                MessageBox.Show("Error in LoadMap: " + er.Message);
                return false;
            }
        }

        /// <summary>
        /// Типы, которые может содержать файл карты: классы редактора, изображения, точки, строки, числа и их списки
        /// </summary>
        sealed class MapFileBinder : SerializationBinder
        {
            /// <summary>
            /// Besides these listed types, IsAllowed accepts primitives and types from the editor's
            /// own assembly. The last entry is the runtime type of the default string comparer,
            /// which a serialized Dictionary&lt;string, …&gt; carries with it.
            /// </summary>
            static readonly Type[] VarAllowed = { typeof(string), typeof(Bitmap), typeof(Point), typeof(Dictionary<,>), typeof(List<>), typeof(KeyValuePair<,>), EqualityComparer<string>.Default.GetType() };

            /// <summary>
            /// Checks arrays by their element type, and generic types by every argument and then by
            /// their open definition. For example, KeyValuePair&lt;string, LocationClass&gt;[]
            /// reduces to KeyValuePair&lt;string, LocationClass&gt;. It passes because string is
            /// listed, LocationClass belongs to the editor's assembly and KeyValuePair&lt;,&gt; is
            /// listed.
            /// </summary>
            static bool IsAllowed(Type pType)
            {
                if (pType.IsArray)
                {
                    return IsAllowed(pType.GetElementType());
                }
                if (Array.IndexOf(VarAllowed, pType) >= 0)
                {
                    return true;
                }
                if (pType.IsGenericType)
                {
                    foreach (Type Arg in pType.GetGenericArguments())
                    {
                        if (!IsAllowed(Arg))
                        {
                            return false;
                        }
                    }
                    // Once its arguments pass, a closed generic is judged by its open definition;
                    // for example, List<SectorClass> is judged by List<>.
                    pType = pType.GetGenericTypeDefinition();
                }
                // Enums such as TypeMapEnum pass through the assembly test, and int and bool
                // fields pass as primitives.
                return pType.IsPrimitive || (pType.Assembly == typeof(MapClass).Assembly) || (Array.IndexOf(VarAllowed, pType) >= 0);
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // The type is resolved from the names stored in the stream. A name that does not
                // resolve, or that fails IsAllowed, aborts reading.
                Type VarType = Type.GetType(typeName + ", " + assemblyName);
                if ((VarType == null) || !IsAllowed(VarType))
                {
                    throw new SerializationException("Недопустимый тип в файле карты: " + typeName);
                }
                return VarType;
            }
        }

        /// <summary>
        /// Загружаем базу с рыбой
        /// </summary>
        private void LoadFishConfig()
        {
            try
            {
                // Reads Fish.txt under Data. A record starts at a line beginning with '#'. The
                // next line's second ':' field is the system name, and the line after that gives
                // the display name as its second field cut at the first '$'.
                string VarFileName = Application.StartupPath + "\\Data\\Fish.txt";
                if (File.Exists(VarFileName))
                {
                    Alfa Reader = new Alfa();
                    Reader.Open(VarFileName);
                    string Record = string.Empty;
                    while (!Reader.EndOfStream)
                    {
                        Record = Reader.ReadLine();
                        if (Reader.EndOfStream)
                        {
                            break;
                        }
                        if (Record.Length != 0)
                        {
                            // Only lines beginning with '#' start a record. The two lines after
                            // the marker are read directly, so the record layout must follow it
                            // immediately.
                            if (Record[0].ToString() == "#")
                            {
                                Record = Reader.ReadLine().Trim();
                                string[] Lex = Record.Split(new char[] { ':' });                                     //Ttitle
                                // Lex[1] is the text between the first and second colons; a line
                                // without a colon throws, and the catch ends loading.
                                string SystemName = Lex[1];
                                Record = Reader.ReadLine().Trim();
                                Lex = Record.Split(new char[] { ':' });
                                // The display name is the text before the first '$' in the second
                                // field.
                                Lex = Lex[1].Split(new char[] { '$' });
                                string Name = Lex[0];
                                MapClass.LocationClass.FishClass Fish = new MapClass.LocationClass.FishClass(Name, SystemName);
                                // Keyed by display name. A repeated name throws, and the catch
                                // stops loading the rest with a message.
                                VarBaseFishList.Add(Fish.FishName, Fish);
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Не найден файл конфигурации рыбы!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("Ошибка загрузки базы с рыбой! " + er.Message, "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Загружаем базу с наживками
        /// </summary>
        private void LoadBaitConfig()
        {
            try
            {
                // Reads Dev/Dev.txt under Data. In each line with more than three ':' fields,
                // field 2 chooses the bait group and field 7 is the bait name; lines of other
                // groups are skipped.
                string VarFileName = Application.StartupPath + "\\Data\\Dev\\Dev.txt";
                if (File.Exists(VarFileName))
                {
                    Alfa Reader = new Alfa();
                    Reader.Open(VarFileName);
                    string Record = string.Empty;
                    while (!Reader.EndOfStream)
                    {
                        Record = Reader.ReadLine();
                        if (Reader.EndOfStream)
                        {
                            break;
                        }
                        if (Record.Length != 0)
                        {
                            string[] Lex = Record.Split(new char[] { ':' });
                            if (Lex.Length > 3)
                            {
                                if (Lex[2] == "blesna-circ")
                                {
                                    // The name is both key and value. A repeated name within one
                                    // group throws and ends the load through the catch.
                                    VarBaseCircList.Add(Lex[7], Lex[7]);
                                }
                                else if (Lex[2] == "blesna-koleb")
                                {
                                    VarBaseColebList.Add(Lex[7], Lex[7]);
                                }
                                else if (Lex[2] == "vobler")
                                {
                                    VarBaseVoblerList.Add(Lex[7], Lex[7]);
                                }
                                else if (Lex[2] == "twister")
                                {
                                    VarBaseTwisterList.Add(Lex[7], Lex[7]);
                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Не найден файл конфигурации наживок!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("Ошибка загрузки базы с наживками! " + er.Message, "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Загружаем базу с регионами - Стандартные регионы + Пользовательские регионы
        /// </summary>
        private void LoadRegionConfig()
        {
            try
            {
                //Загрузка стандартных регионов
                string VarFileName = Application.StartupPath + "\\Data\\World.txt";
                // The region list is cleared only when World.txt exists; ExportMap calls this
                // method to rebuild the list after writing.
                if (File.Exists(VarFileName))
                {
                    VarBaseRegionList.Clear();
                    Alfa Reader = new Alfa();
                    Reader.Open(VarFileName);
                    string Record = string.Empty;
                    while (!Reader.EndOfStream)
                    {
                        Record = Reader.ReadLine();
                        if (Reader.EndOfStream)
                        {
                            break;
                        }
                        if (Record.Length != 0)
                        {
                            string[] Lex = Record.Split(new char[] { ':' });
                            // Lines are skipped until one whose first field is desc, in any letter
                            // case; every line after it is taken as a region record.
                            if (Lex[0].ToLower() == "desc")
                            {
                                while (!Reader.EndOfStream)
                                {
                                    Record = Reader.ReadLine();
                                    if (Reader.EndOfStream)
                                    {
                                        break;
                                    }
                                    // A record has nine ':' fields: system name, name, icon x and
                                    // y, day price, description, rating, level and house price. A
                                    // short line or a non-number throws and ends loading.
                                    string[] Param = Record.Split(new char[] { ':' });
                                    string MapSysName = Param[0];
                                    string MapName = Param[1];
                                    Point MapIconCoor = new Point(int.Parse(Param[2]), int.Parse(Param[3]));
                                    int DayCost = int.Parse(Param[4]);
                                    string Desc = Param[5];
                                    int Rat = int.Parse(Param[6]);
                                    int Lev = int.Parse(Param[7]);
                                    int HouseCost = int.Parse(Param[8]);
                                    MapClass VarNewMap = new MapClass(MapName, MapSysName, MapIconCoor, Lev, Desc, Rat, DayCost, HouseCost, TypeMapEnum.OfficialType);
                                    // Regions are keyed by display name, so an official region and
                                    // a user region with the same name collide and the second Add
                                    // throws.
                                    VarBaseRegionList.Add(MapName, VarNewMap);
                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Не найден файл конфигурации региона!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                //Загрузка пользовательских регионов
                VarFileName = Application.StartupPath + "\\Data\\world_user.txt";
                // User regions come from world_user.txt, the file ExportMap rewrites. If it is
                // absent, an empty one is created so later exports can read it.
                if (File.Exists(VarFileName))
                {
                    StreamReader VarTw = new StreamReader(VarFileName);
                    using (VarTw)
                    do
                    {
                        // Peek returns -1 at the end of the stream, so an empty file reads
                        // nothing; empty lines are skipped.
                        if (VarTw.Peek() == -1)
                            break;
                        else
                        {
                            string TempStr = VarTw.ReadLine();
                            if (TempStr != "")
                            {
                                string[] Param = TempStr.Split(new char[] { ':' });
                                string MapSysName = Param[0];
                                string MapName = Param[1];
                                Point MapIconCoor = new Point(int.Parse(Param[2]), int.Parse(Param[3]));
                                int DayCost = int.Parse(Param[4]);
                                string Desc = Param[5];
                                int Rat = int.Parse(Param[6]);
                                int Lev = int.Parse(Param[7]);
                                int HouseCost = int.Parse(Param[8]);
                                MapClass VarNewMap = new MapClass(MapName, MapSysName, MapIconCoor, Lev, Desc, Rat, DayCost, HouseCost, TypeMapEnum.UserType);
                                // Same record layout as World.txt, but marked UserType.
                                VarBaseRegionList.Add(MapName, VarNewMap);
                            }
                        }
                    } while (VarTw.Peek() != -1);
                    VarTw.Close();
                }
                else
                {
                    File.Create(VarFileName).Close();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("Ошибка загрузки региона! " + er.Message, "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sorts by share in descending order: a fish at 300 against one at 100 returns -1, so the
        /// larger share sorts first. Equal shares compare as 0.
        /// </summary>
        private static int CompareItemsByKolVo(MapClass.LocationClass.FishClass a, MapClass.LocationClass.FishClass b)
        {
            if (a.FishPerc < b.FishPerc)
            {
                return 1;
            }
            else if (a.FishPerc > b.FishPerc)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Sorts by size in descending order, following the same pattern as the share comparer.
        /// </summary>
        private static int CompareItemsBySize(MapClass.LocationClass.FishClass a, MapClass.LocationClass.FishClass b)
        {
            if (a.FishSize < b.FishSize)
            {
                return 1;
            }
            else if (a.FishSize > b.FishSize)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Reorders a fish dictionary in place. The values are copied to a list, sorted by the
        /// static VarTypeSortFish mode, and re-added under FishName after the dictionary is
        /// cleared. The fish commands call this after every change; NameSort and Off leave the
        /// dictionary untouched.
        /// </summary>
        public static void SortFish(Dictionary<string, MapClass.LocationClass.FishClass> pDict)
        {
            try
            {
                List<MapClass.LocationClass.FishClass> VarList = new List<MapClass.LocationClass.FishClass>();
                foreach (MapClass.LocationClass.FishClass Item in pDict.Values)
                {
                    VarList.Add(Item);
                }
                if (VarTypeSortFish == TypeFishSortEnum.PercSort)
                {
                    VarList.Sort(new Comparison<MapClass.LocationClass.FishClass>(CompareItemsByKolVo));
                    pDict.Clear();
                    foreach (MapClass.LocationClass.FishClass Item in VarList)
                    {
                        // Re-adding under FishName matches the keys the fish lists use, since the
                        // entries added in this class take their key as FishName.
                        pDict.Add(Item.FishName, Item);
                    }
                }
                else if (VarTypeSortFish == TypeFishSortEnum.SizeSort)
                {
                    VarList.Sort(new Comparison<MapClass.LocationClass.FishClass>(CompareItemsBySize));
                    pDict.Clear();
                    foreach (MapClass.LocationClass.FishClass Item in VarList)
                    {
                        pDict.Add(Item.FishName, Item);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("Ошибка сортировки! " + er.Message, "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
