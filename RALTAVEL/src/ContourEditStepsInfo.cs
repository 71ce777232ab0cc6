/*
 * Keeps an undo/redo history of contour edits for one contour field ID. Each ContourEditStep holds
 * a list of ContourFieldLine values, and ContourEditStepsInfo stores the steps with a cursor
 * index. AddStep drops any steps past the cursor before appending, so adding a step after moving
 * back discards the redo branch. PriorStep and NextStep move the cursor first and then return the
 * step under it, so callers check CanMovePrior or CanMoveNext before using them.
 */
using System.Collections.Generic;

namespace RALTAVEL
{
    public struct ContourEditStep
    {
        private List<ContourFieldLine> contourFieldLines;
        /// <summary>
        /// Must be called before LineCount, the indexer or AddLine, because a default struct has a
        /// null list. The list is a reference type, so copies of the struct share one list, and
        /// lines added through a copy show in every copy.
        /// </summary>
        public void Initilize()
        {
            contourFieldLines = new List<ContourFieldLine>();
        }
        public int LineCount
        {
            get { return contourFieldLines.Count; }
        }
        public ContourFieldLine this[int index]
        {
            get { return contourFieldLines[index]; }
        }

        public void AddLine(ContourFieldLine contourFieldLine)
        {
            contourFieldLines.Add(contourFieldLine);
        }
    }
    public class ContourEditStepsInfo
    {
        private List<ContourEditStep> contourEditSteps;
        private int currentStepIndex = -1;//currentStepIndex为负数表示，列表中数据为空，indx=0表示有一步操作
      
        private int contourFieldID;
        public ContourEditStepsInfo( int id)
        {
            contourFieldID = id;
            currentStepIndex = -1;
            contourEditSteps = new List<ContourEditStep>();
        }
        public int CurrentStepIndex
        {
            get { return currentStepIndex; }
            set { currentStepIndex = value; }
        }
        public int Count
        {
            get { return contourEditSteps.Count; }
        }
        public int ContourFieldID
        {
            get { return contourFieldID; }
            set { contourFieldID = value; }
        }
        /// <summary>
        /// 删除之后的
        /// </summary>
        public void RemoveStepsAfter(int index)
        {
            // Keeps steps 0..index and drops the rest. For example, with Count 5 and index 1 it
            // removes 3 items starting at 2. With index -1 it clears the list.
            contourEditSteps.RemoveRange(index + 1, Count - index - 1);
        }


        public void AddStep(ContourEditStep contourEditStep)
        {
            // A cursor behind the last step means later steps are a redo branch, and they are
            // discarded. For example, with Count 4 and cursor 1, steps 0-1 remain and the new step
            // becomes index 2.
            if (currentStepIndex < Count - 1)
            {
                RemoveStepsAfter(currentStepIndex);
            }
            contourEditSteps.Add(contourEditStep);
            currentStepIndex = Count - 1;
        }
        public ContourEditStep this[int index]
        {
            get { return contourEditSteps[index]; }
        }
        public ContourEditStep CurrentEditStep
        {
            get 
            {
                // Cursor -1 is the state before any step, so a fresh, initialized step is
                // returned. It has LineCount 0, and reading it raises no index error.
                if (currentStepIndex == -1)
                {
                    ContourEditStep emptyStep = new ContourEditStep();
                    emptyStep.Initilize();
                    return emptyStep; 
                }
                return contourEditSteps[currentStepIndex];
            }
        }
        public bool CanMoveNext()
        {
            if (currentStepIndex < Count - 1)
                return true;
            return false;
        }
        public bool CanMovePrior()
        {
            // Returns true at index 0 as well, because moving back from 0 lands on -1, the empty
            // state.
            if (currentStepIndex < 0)
                return false;
            return true;            
        }        
       
        public ContourEditStep  PriorStep
        {
            get
            {
                // Moves the cursor before reading, so the result is the step that is now current,
                // not the one just left.
                currentStepIndex--;
                return CurrentEditStep;
            }
        }
        public ContourEditStep NextStep
        {
            get
            {
                currentStepIndex++;                
                return CurrentEditStep;
            }

        } 

    }
}
