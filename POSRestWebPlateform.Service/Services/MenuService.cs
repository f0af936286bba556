/*
 * Gives callers menu reads and writes by forwarding each call to a menu repository, and keeps a
 * unit of work for committing. Both collaborators arrive through the constructor and are held for
 * the service's lifetime. No method commits on its own: Commit runs only when Save is called,
 * after any Create or Delete calls.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Data.Repositories;
using POSRestWebPlateform.Model;
using System.Collections.Generic;

namespace POSRestWebPlateform.Services
{

    public interface IMenuService
    {
        IEnumerable<Menu> GetAll();
        Menu GetById(int id);
        void Create(Model.Menu Menu);
        void Delete(Model.Menu Menu);
        void Save();
    }

    public class MenuService : IMenuService
    {
        private readonly IMenuRepository MenuRepository;
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Takes the concrete repository class but stores it in the interface-typed field, so the
        /// other methods see only the interface.
        /// </summary>
        public MenuService(MenuRepository MenuRepository, IUnitOfWork unitOfWork)
        {
            this.MenuRepository = MenuRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<Menu> GetAll()
        {
            return MenuRepository.GetAll();
        }

        public Menu GetById(int id)
        {
            return MenuRepository.GetById(id);
        }

        public void Create(Menu Menu)
        {
            MenuRepository.Add(Menu);
        }

        public void Delete(Menu Menu)
        {
            MenuRepository.Delete(Menu);
        }

        public void Save()
        {
            unitOfWork.Commit();
        }
    }
}
