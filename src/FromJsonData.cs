using System;
using System.Collections.Generic;
using UnityEngine;

/** 
 *@ 从json文件中读入json数据
 */
[System.Serializable]
public class GameStatus
{
    /// <summary>
    /// JsonUtility fills only public fields of [Serializable] classes. Field names must match the
    /// JSON keys exactly, misspellings included.
    /// </summary>
    public string gameName;
    public string version;
    public bool isStereo;
    public bool isUseHardWare;
    /// <summary>
    /// Each element of the JSON array maps to a refences object.
    /// </summary>
    public refences[] statusList;
}
[System.Serializable]
public class refences
{
    public string name;
    public int id;

}

/** 
 *@ 户型房间等的数据结构
 */
  [System.Serializable]
public class KHouse           //整个房子
{
    public string kHouseID;              //房子HousedD
    /// <summary>
    /// The JSON key must keep this spelling.
    /// </summary>
    public KPoint KHouseRefefence;      // 房子基准坐标
    /// <summary>
    /// These are walls of the whole house, separate from each room's groundWalls.
    /// </summary>
    public List<KWall> houseWalls;       //房间的墙体的坐标集合
    public List<KGround> houseGrounds;    //房间的坐标集合
};

[System.Serializable]
public class KGround          //一个房间
{
    /// <summary>
    /// One room. Its walls, furniture, beams, pillars, signs and floor triangles are nested lists
    /// inside it.
    /// </summary>
    public string groundName;            //房间名字
    public string groundID;                  //房间Id
    public float groundArea;             //   房间房间的面积
    public float groundPerimeter;       //房间的周长
    public float roomHeight;           //房间的高度
    public List<KWall> groundWalls;       //房间的墙体的坐标集合
    public List<KFurnitureObj> groundKFurnitureObjs; //房间的家具
    public List<KBeam> groundKBeams;                 //房间的横梁
    /// <summary>
    /// The JSON key is "groundKillars", as spelled here.
    /// </summary>
    public List<KPillar> groundKillars;              //房间的柱子
    public List<KGroundSign> groundSigns;          // 房间的地面标识
    public List<KTriangle> triangleGroundlist;    // 三角的坐标点
}

[System.Serializable]
public class KTriangle   //三角
{
    public List<KPoint> anglepoints;

}


[System.Serializable]
public class KWall
{
    /// <summary>
    /// Each wall carries three segments: the centre line, the inner face and the outer face.
    /// </summary>
    public KPoint KWallCenterStartPoint;           //墙起点
    public KPoint KWallCenterEndPoint;             //墙终点

    public KPoint KWallInnerStartPoint;           //墙起点
    public KPoint KWallInnerEndPoint;             //墙终点

    public KPoint KWallOutStartPoint;           //墙起点
    public KPoint KWallOutEndPoint;             //墙终点

    public float KWallLength;             //墙长度
    public float KWallOri;
    public string KWallID;                     //墙Id
    public float KWallThickness;            //墙厚度
    public float KWallHeight;             //墙高度
    public List<KDoor> wallKDoors;       //墙体的门
    public List<KWindow> wallKWindows;   //墙体的窗户

    public List<KWallSign> mKWallSigns;    //墙体标志
    public List<KPhoto> wallKPhotos;    //墙上的图片,普通宏观图片...

}

[System.Serializable]
public class KPhoto  //收集的图片
{
    public string identifying;   // 标识
    public string name;   // 名字
    public string SourcephotoUrl; //源图片的URL
    public string EndphotoUrl;//最终图片的URl
    /// <summary>
    /// Wall index and room id are held as strings, not numbers.
    /// </summary>
    public string wallIndex;
    public string roomId;
    public bool selected;
}

[System.Serializable]
public class KDoor  //门
{
    public string mKDoorType;      //门的类型
    public KPoint mKDoorStartPoint;      //门的起点
    public KPoint mKDoorEndPoint;        //门的终点
    public float mKDoorWidth;         //门宽
    public float mKDoorHeight;      //门高
    public string mWallIndex;       // 所在墙下标
    /// <summary>
    /// Unlike KWindow.kWindowCenter, which is a point, this holds the name of a property.
    /// </summary>
    public string kDoorCenter;     //门的中心对应的点的属性值名称
    public string doorOri;      // 门的方向对应的属性值名称 值 值为x 或者z目前只有这两个
}
[System.Serializable]
public class KWindow   //窗
{
    public string mKWindowType;      //窗的类型
    public KPoint mKWindowStartPoint;      //窗的起点
    /// <summary>
    /// The JSON key must keep this spelling.
    /// </summary>
    public KPoint mKWindowoEndPoint;        //窗的终点
    public float mKWindowWidth;         //窗宽
    public float mKWindowHeight;      //窗高
    public string mWallIndex;       //所在墙
    public KPoint kWindowCenter;       //窗的中心
    public float mKWindowGroundHeight;   //窗距离地面的高度
    public float mKWindowsOutLength;     //窗底边在外墙上的中点到对应外框4个点的最近值
    public bool isInner;    // 宏观底边是内墙还是外墙
}

[System.Serializable]
public class KFurnitureObj //家具
{
    public string objID;            //家具ID
    public string objName;           //家具名字
    public KPoint objCenterPoint;       //家具形心坐标
    public float objLength;             //家具长度
    public float objWidth;              //家具宽度
    public float objHeight;              //家具高度
    /// <summary>
    /// The price is held as text, not as a number.
    /// </summary>
    public string objPrice;              //家具价格
    public string objDescripe;           //家具描述
    public string roomIndex;            // 所在房间下标
}
[System.Serializable]
public class KBeam   //横梁
{
    public float mKBeamOri;           //梁方向 1代表上下 0代表左右
    public string mKBeamID;          //横梁Id
    public string mKBeamName;        //横梁名字
    public KPoint mKBeamStartPoint;       //横梁起点
    public KPoint mKBeamEndPoint;         //横梁终点
    public float mKBeamLength;             //横梁长度
    public float mKBeamWidth;           //横梁宽度  --横梁的半距离
    public float mKBeamHeightFromGround;      //横梁距离地面的高度
    public KPoint mKBeamCenter;            // 横梁形心
}
[System.Serializable]
public class KPillar   //柱子
{
    public string mKPillarID;     //柱子ID
    public string mKPillarName;     //柱子名字
    public float mKPillarHeight;      //柱子高度
    public string mKPillarType;      //柱子类型  方形 圆形
    public float mKPillarWidth;
    public float mKPillarLength;
    public KPoint mKPillarCenter;     // 柱子中心
    public float mKPillarSignOri;   //柱子的方向  值为1 x轴方向 值为0z轴方向 对应门的方向
}
[System.Serializable]
public class KWallSign //墙体的标志
{
    public string mKWallSignID;
    public string mKWallSignName;
    public float mKWallSignMargin1;
    public float mKWallSignMargin2;
    public float mKWallSignLength;
    public float mKWallSignWidth;
    public float mKWallSignSelfHeight;  // 自身的高度
    public float mKWallSignHeightFromGround;
    public float mKWallSignArea;
    public KPoint mKWallSignCenter;
    public float mKWallSignOri;    // 墙体标志对应的墙下标

}
[System.Serializable]
public class KGroundSign //地面标识

{
    public string mKGroundSignID;
    public string mKGroundSignName;
    public float mKGroundSignLength;
    public float mKGroundSignWidth;
    public string mKGroundSignType;
    public float mKGroundSignSelfHeight;
    public float mKGroundSignOri;//地标方向t （x轴方向为1） z轴方向为0
    public KPoint mKGroundSignCenter;
}
[System.Serializable]
public class KPoint
{
    /// <summary>
    /// A coordinate that is absent from the JSON keeps the float default of 0.
    /// </summary>
    public float bulge; //凸出 默认为0
    public float x;
    public float y;
    public float z;
};
