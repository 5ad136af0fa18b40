/*
 * Checks the entity-component-system core in three ways. An entity joins a system's per-space list
 * only while it holds every component the system needs. SystemsManager calls Update and Draw in
 * rising order value and skips disabled systems. A repeated component is ignored, replaced or
 * rejected as asked. SpacesManager and SystemsManager are static, so each test registers what it
 * uses and unregisters it in finally; otherwise later tests would see leftover systems or spaces.
 */
using System;
using System.Collections.Generic;
using Xunit;
using Zalvovo.Ecs;

namespace Zalvovo.Tests.Ecs
{
    public class EcsTests
    {
        /// <summary>
        /// Empty marker components; only their types are matched against a system's needs.
        /// </summary>
        private class Posicao : Component { }
        private class Velocidade : Component { }

        private class SistemaMovimento : EntitiesSystem
        {
            public SistemaMovimento() : base(50) { }

            /// <summary>
            /// An entity must hold both types to be listed for this system.
            /// </summary>
            protected override ICollection<Type> BuildNeededComponentTypes()
            {
                return new List<Type> { typeof(Posicao), typeof(Velocidade) };
            }
        }

        /// <summary>
        /// Appends "U" or "D" plus its name to a shared list on each call, so a test can read back
        /// the order in which the manager ran the systems.
        /// </summary>
        private class SistemaRegistrado : Zalvovo.Ecs.System
        {
            private readonly List<string> registro;
            private readonly string nome;

            public SistemaRegistrado(int ordem, string nome, List<string> registro) : base(ordem)
            {
                this.nome = nome;
                this.registro = registro;
            }

            public override void Update(long currentFrame) { registro.Add("U" + nome); }
            public override void Draw(long currentFrame) { registro.Add("D" + nome); }
        }

        /// <summary>
        /// The order values 30, 10 and 20 differ from declaration order, so only sorting by value
        /// yields B, C, A.
        /// </summary>
        private class SistemaA : SistemaRegistrado { public SistemaA(List<string> r) : base(30, "A", r) { } }
        private class SistemaB : SistemaRegistrado { public SistemaB(List<string> r) : base(10, "B", r) { } }
        private class SistemaC : SistemaRegistrado { public SistemaC(List<string> r) : base(20, "C", r) { } }

        [Fact]
        public void EntidadeComOsComponentesEntraNoSistemaEmCadaEspacoESaiAoPerderUmOuSerRemovida()
        {
            var espacoUm = new Space("EcsTestsUm", 1);
            var espacoDois = new Space("EcsTestsDois", 2);
            SpacesManager.AddSpace(espacoUm);
            SpacesManager.AddSpace(espacoDois);
            var sistema = new SistemaMovimento();
            SystemsManager.Add(sistema);
            try
            {
                var entidadeUm = new Entity();
                var entidadeDois = new Entity();
                entidadeUm.Add(new Posicao());
                espacoUm.Add(entidadeUm);
                // With only Posicao no entity qualifies, and the space answers null rather than an
                // empty list.
                Assert.Null(espacoUm.EntitiesInThisSystem(sistema));

                // Adding the missing component after the entity is already in the space is enough
                // for it to enter the list.
                entidadeUm.Add(new Velocidade());
                entidadeDois.Add(new Posicao(), new Velocidade());
                espacoDois.Add(entidadeDois);
                // Each space keeps its own list for the same system.
                Assert.Contains(entidadeUm, espacoUm.EntitiesInThisSystem(sistema));
                Assert.Contains(entidadeDois, espacoDois.EntitiesInThisSystem(sistema));

                entidadeUm.Remove<Velocidade>();
                Assert.DoesNotContain(entidadeUm, espacoUm.EntitiesInThisSystem(sistema));

                espacoDois.Remove(entidadeDois);
                Assert.DoesNotContain(entidadeDois, espacoDois.EntitiesInThisSystem(sistema));
            }
            finally
            {
                SystemsManager.Remove(sistema);
                SpacesManager.RemoveSpace(espacoUm);
                SpacesManager.RemoveSpace(espacoDois);
            }
        }

        [Fact]
        public void SystemsManagerSegueProcessOrderEPulaOsDesligados()
        {
            var registro = new List<string>();
            var sistemas = new SistemaRegistrado[]
            {
                new SistemaA(registro) { UpdateEnabled = true, DrawEnabled = true },
                new SistemaB(registro) { UpdateEnabled = true, DrawEnabled = false },
                new SistemaC(registro) { UpdateEnabled = false, DrawEnabled = true }
            };
            foreach (var sistema in sistemas) SystemsManager.Add(sistema);
            try
            {
                SystemsManager.Update(1);
                SystemsManager.Draw(1);
                // Trace: Update runs B (10) and then A (30) while C is off; Draw skips B and runs
                // C (20) and then A.
                Assert.Equal(new[] { "UB", "UA", "DC", "DA" }, registro);
            }
            finally
            {
                foreach (var sistema in sistemas) SystemsManager.Remove(sistema);
            }
        }

        [Fact]
        public void AddDeComponenteRepetidoIgnoraSubstituiOuFalha()
        {
            var entidade = new Entity();
            var primeira = new Posicao();
            var segunda = new Posicao();
            entidade.Add(primeira);

            entidade.Add(BehaviorWhenRepeated.Ignore, segunda);
            Assert.Same(primeira, entidade.Get<Posicao>());

            entidade.Add(BehaviorWhenRepeated.Replace, segunda);
            Assert.Same(segunda, entidade.Get<Posicao>());

            // Assert.Throws demands exactly Exception, not a subtype.
            Assert.Throws<Exception>(() => entidade.Add(BehaviorWhenRepeated.Error, new Posicao()));
        }
    }
}
