namespace TalroNix.Tests.Data
{
    /// <summary>
    /// A small frame in millimetres, as an extractor leaves it: columns 1 (nodes 1-2), 2 (3-4) and 3 (2-7,
    /// on top of 1); beams 10 (2-5) and 11 (5-4) along X, 12 (2-6) along Y; sections 1 (300x500),
    /// 2 (400x400), 3 (250x500); levels 1 (0), 2 (3000), 3 (6000).
    /// </summary>
    internal static class Frame
    {
        public const string Sql = @"
            INSERT INTO FEA_Nodes VALUES ('1',0,0,0),('2',0,0,3000),('3',6000,0,0),('4',6000,0,3000),('5',3000,0,3000),('6',0,5000,3000),('7',0,0,6000);
            INSERT INTO FEA_Column_Member VALUES ('1','1','2'),('2','3','4'),('3','2','7');
            INSERT INTO FEA_Beam_Member VALUES ('10','2','5'),('11','5','4'),('12','2','6');
            INSERT INTO FEA_Sections (SectionNo, ShapeType, Width, Height, Material) VALUES (1,2,300,500,'CONCRETE'),(2,2,400,400,'CONCRETE'),(3,2,250,500,'CONCRETE');
            INSERT INTO FEA_Levels VALUES (1,'0.0m',0,0),(2,'3.0m',3000,3000),(3,'6.0m',3000,6000);
            INSERT INTO FEA_MemberAssign (MemNo, SectionNo, LevelNo, ElementType, MemberNo, BetaAngle, OffsetStart, OffsetEnd) VALUES
                (1,'2',2,'Column','1',0,0,0),(2,'2',2,'Column','2',0,0,0),(3,'2',3,'Column','3',0,0,0),
                (4,'1',2,'Beam','10',0,150,0),(5,'1',2,'Beam','11',0,0,200),(6,'3',2,'Beam','12',90,0,0);
            INSERT INTO FEA_MemberMark VALUES ('1','Column','1','0','None','Design','None'),('2','Column','2','0','None','Design','None'),
                ('3','Column','3','0','None','Design','None'),('10','Beam','10','0','None','Design','None'),
                ('11','Beam','11','0','None','Design','None'),('12','Beam','12','0','None','Design','None');";
    }
}
